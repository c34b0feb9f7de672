/*
 * Database access of the Tools library: the MariaDB/MySQL connection (ManageDataBase) and the SQL
 * text built from the list definitions of Parameters.JSON (MySQLRequestCreator).
 */
namespace Tools
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Globalization;
	using System.Linq;
	using MySqlConnector;

	/// <summary>Connection settings of the database, from Parameters.JSON.</summary>
	public class LogInInformation
	{
		public string Host;
		public uint Port = 3306;
		public string Database;
		public string User;
		public string Password;
	}

	/// <summary>One connection to the database; each request opens it when it is closed.</summary>
	public class ManageDataBase
	{
		private readonly MySqlConnection m_Connection;

		public ManageDataBase(LogInInformation x_LogIn)
		{
			var builder = new MySqlConnectionStringBuilder
			{
				Server = x_LogIn.Host,
				Port = x_LogIn.Port,
				Database = x_LogIn.Database,
				UserID = x_LogIn.User,
				Password = x_LogIn.Password,
				CharacterSet = "utf8mb4",
				ConnectionTimeout = 5
			};
			m_Connection = new MySqlConnection(builder.ConnectionString);
		}

		/// <summary>Returns false when the server can't be reached or refuses the log-in.</summary>
		public bool Open()
		{
			try
			{
				if (m_Connection.State != ConnectionState.Open)
					m_Connection.Open();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Close()
		{
			m_Connection.Close();
		}

		/// <summary>
		/// Runs one request; x_Params fills its @names. A SELECT gives its rows, any other request
		/// an empty table. A failing request throws.
		/// </summary>
		public DataTable SendRequest(string x_strRequest, Dictionary<string, object> x_Params = null)
		{
			bool bWasClosed = m_Connection.State != ConnectionState.Open;
			if (bWasClosed)
				m_Connection.Open();
			try
			{
				using (var command = new MySqlCommand(x_strRequest, m_Connection))
				{
					if (x_Params != null)
						foreach (var param in x_Params)
							command.Parameters.AddWithValue(param.Key, param.Value);
					var table = new DataTable();
					new MySqlDataAdapter(command).Fill(table);
					return table;
				}
			}
			finally
			{
				if (bWasClosed)
					m_Connection.Close();
			}
		}
	}

	/// <summary>
	/// Builds SQL from list definitions. A field is "Field" of its own table, "Table.Field", a
	/// literal, or an expression: (SUM)/(COUNT)/(MAX)/(MIN)/(CONCAT) before it apply that
	/// function, (DEFAULT)v after it replaces NULL by v, and (multiply), (minus), (plus), (divide)
	/// join operands. A field that holds a ` is taken as SQL, with only those operators replaced.
	/// </summary>
	public static class MySQLRequestCreator
	{
		private static readonly string[] s_Functions = { "SUM", "COUNT", "MAX", "MIN", "CONCAT" };
		private static readonly Dictionary<string, string> s_Operators = new Dictionary<string, string>
		{
			{ "(multiply)", "*" }, { "(minus)", "-" }, { "(plus)", "+" }, { "(divide)", "/" }
		};

		public static string SelectInTable(string x_strTable, string x_strField)
		{
			return "SELECT " + Quote(x_strField) + " FROM " + Quote(x_strTable);
		}

		/// <summary>
		/// One SELECT: the columns of every table by Index, FROM the first table, a LEFT JOIN per
		/// association, then WHERE (always present, "1" when empty), GROUP BY, HAVING, ORDER BY.
		/// </summary>
		public static string SelectInMultitable(ParamsSqlList x_Params)
		{
			var columns = (x_Params.Tables ?? new Table[0])
				.SelectMany(t => (t.Columns ?? new Column[0]).Select(c => new { Table = t.TableName, Column = c }))
				.OrderBy(x => x.Column.Index)
				.Select(x => Expression(x.Column.Field, x.Table) + " AS " + Quote(x.Column.Alias ?? LastName(x.Column.Field)));

			string strRequest = "SELECT " + string.Join(", ", columns) + " FROM " + Quote(x_Params.Tables[0].TableName);
			foreach (var join in x_Params.Associations ?? new Association[0])
			{
				strRequest += " LEFT JOIN " + Quote(string.IsNullOrEmpty(join.Alias) ? join.TableName2 : join.Alias)
					+ " AS " + Quote(join.TableName2) + " ON " + Quote(join.TableName1) + "." + Quote(join.Field1)
					+ "=" + Quote(join.TableName2) + "." + Quote(join.Field2);
			}

			string strWhere = CreateCondition(x_Params.Conditions ?? new Condition[0], true);
			strRequest += " WHERE " + (strWhere == "" ? "1" : strWhere);
			if (x_Params.GroupBys != null && x_Params.GroupBys.Length > 0)
				strRequest += " GROUP BY " + string.Join(", ", x_Params.GroupBys.Select(g => Quote(g.TableName) + "." + Quote(g.Field)));
			if (x_Params.Havings != null && x_Params.Havings.Length > 0)
				strRequest += " HAVING " + CreateCondition(x_Params.Havings, true);
			if (x_Params.OrderBys != null && x_Params.OrderBys.Length > 0)
				strRequest += " ORDER BY " + string.Join(", ", x_Params.OrderBys.Select(o => Quote(o.TableName) + "." + Quote(o.Field) + (o.Desc ? " DESC" : " ASC")));
			return strRequest;
		}

		/// <summary>`Table`.`Field`='value' (no table part when x_strTable is empty).</summary>
		public static string CreateCondition(string x_strTable, string x_strField, string x_strValue)
		{
			return CreateCondition(new Condition { Table = x_strTable, Restriction = x_strField + "=" + x_strValue });
		}

		/// <summary>
		/// Restriction "Field=value" (also !=, &lt;, &gt;, &lt;=, &gt;=, =&gt;) gives
		/// `Table`.`Field`='value'; an = or != with a % in the value gives LIKE or NOT LIKE.
		/// </summary>
		public static string CreateCondition(Condition x_Condition)
		{
			string strRestriction = x_Condition.Restriction;
			int iOp = strRestriction.IndexOfAny(new[] { '=', '!', '<', '>' });
			int iValue = iOp;
			while (iValue < strRestriction.Length && "=!<>".IndexOf(strRestriction[iValue]) >= 0)
				iValue++;
			string strOp = strRestriction.Substring(iOp, iValue - iOp);
			if (strOp == "=>") strOp = ">=";
			if (strOp == "=<") strOp = "<=";
			string strValue = strRestriction.Substring(iValue);
			if (strValue.Contains("%") && (strOp == "=" || strOp == "!="))
				strOp = strOp == "=" ? " LIKE " : " NOT LIKE ";
			return Expression(strRestriction.Substring(0, iOp), x_Condition.Table) + strOp + Literal(strValue);
		}

		/// <summary>The conditions joined with AND (x_bAnd) or OR; "" when there is none.</summary>
		public static string CreateCondition(Condition[] x_Conditions, bool x_bAnd)
		{
			return string.Join(x_bAnd ? " AND " : " OR ", x_Conditions.Select(c => CreateCondition(c)));
		}

		private static string Expression(string x_strField, string x_strTable)
		{
			if (x_strField.Contains("`"))
				return s_Operators.Aggregate(x_strField, (s, op) => s.Replace(op.Key, op.Value));

			foreach (var function in s_Functions)
			{
				string strPrefix = "(" + function + ")";
				if (x_strField.StartsWith(strPrefix))
				{
					string strRest = x_strField.Substring(strPrefix.Length);
					var args = function == "CONCAT" ? strRest.Split(',') : new[] { strRest };
					return function + "(" + string.Join(",", args.Select(a => Expression(a, x_strTable))) + ")";
				}
			}

			foreach (var op in s_Operators)
			{
				int i = x_strField.IndexOf(op.Key);
				if (i >= 0)
					return Expression(x_strField.Substring(0, i), x_strTable) + op.Value + Expression(x_strField.Substring(i + op.Key.Length), x_strTable);
			}

			int iDefault = x_strField.IndexOf("(DEFAULT)");
			if (iDefault >= 0)
				return "IFNULL(" + Expression(x_strField.Substring(0, iDefault), x_strTable) + "," + x_strField.Substring(iDefault + 9) + ")";

			string strTrim = x_strField.Trim();
			if (strTrim.StartsWith("'") || double.TryParse(strTrim, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
				return strTrim;
			if (!strTrim.Any(char.IsLetterOrDigit))
				return Literal(x_strField);
			if (strTrim.StartsWith("$"))
				return Quote(strTrim);

			int iDot = strTrim.IndexOf('.');
			if (iDot > 0 && !strTrim.Substring(0, iDot).Contains(" "))
				return Quote(strTrim.Substring(0, iDot)) + "." + Quote(strTrim.Substring(iDot + 1));
			return string.IsNullOrEmpty(x_strTable) ? Quote(strTrim) : Quote(x_strTable) + "." + Quote(strTrim);
		}

		/// <summary>Column name of a plain "Table.Field" or "Field".</summary>
		private static string LastName(string x_strField)
		{
			int iDot = x_strField.IndexOf('.');
			return iDot > 0 && !x_strField.Substring(0, iDot).Contains(" ") ? x_strField.Substring(iDot + 1) : x_strField;
		}

		public static string Quote(string x_strName)
		{
			return "`" + x_strName.Replace("`", "``") + "`";
		}

		private static string Literal(string x_strValue)
		{
			return "'" + x_strValue.Replace("\\", "\\\\").Replace("'", "''") + "'";
		}
	}
}
