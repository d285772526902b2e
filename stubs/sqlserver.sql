-- Stand-in for SQL Server: its string "+" (used by Cxzl_List's query), run in each database.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
