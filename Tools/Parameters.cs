/*
 * Settings of the program: the JSON parameters (Parameters.JSON), the INI file beside the exe,
 * and the global objects shared after log-in (user, log, workflow).
 */
namespace Tools
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Newtonsoft.Json;

	/// <summary>The filter row of a tab: its layout and one text box per filtered field.</summary>
	public class ParamsFilterTab
	{
		public ParamsFilter Filter;
		public ParamsTextBox[] TextBoxes;
	}

	/// <summary>Everything Parameters.JSON holds; CheckParams requires every member.</summary>
	public class JSONParameters
	{
		public LogInInformation LogInInformation;

		public ParamsFilterTab FilterPN;
		public ParamsFilterTab FilterMPN;
		public ParamsFilterTab FilterCase;
		public ParamsFilterTab FilterPCBA;

		public SqlListParameters SqlListPNAll;
		public SqlListParameters SqlListPNDesign;
		public SqlListParameters SqlListPNStock;
		public SqlListParameters SqlListPNQuality;
		public SqlListParameters SqlListMPN;
		public SqlListParameters SqlListCase;
		public SqlListParameters SqlListPCBA;

		public SqlListParameters SqlListPCBAStockPCBA;
		public SqlListParameters SqlListPCBAStockAll;
		public SqlListParameters SqlListPCBAStockDetails;
		public SqlListParameters SqlListPCBAStockSum;
		public SqlListParameters SqlListPCBAStockInPrep;
		public SqlListParameters SqlListPCBAStockPotRet;
		public ExportExcel ExportPCBAStockDetails;
		public ExportExcel ExportPCBAStockSum;
		public ExportExcel ExportPCBAStockInPrep;
		public ExportExcel ExportPCBAStockPotRet;
		public ExportExcel ExportPCBAStockAll;

		public SqlListParameters SqlListMfrOrder;
		public SqlListParameters SqlListMfrStockOnly;
		public SqlListParameters SqlListMfrSentOnly;
		public SqlListParameters SqlListMfrInPrep;
		public SqlListParameters SqlListMfrSuppliedByMfr;
		public SqlListParameters SqlListMfrSynthesis;
		public SqlListParameters SqlListMfrAll;
		public SqlListParameters SqlListMfrReturned;
		public ExportExcel ExportMfrStockOnly;
		public ExportExcel ExportMfrSentOnly;
		public ExportExcel ExportMfrInPrep;
		public ExportExcel ExportMfrSuppliedByMfr;
		public ExportExcel ExportMfrSynthesis;
		public ExportExcel ExportMfrAll;
		public ExportExcel ExportMfrReturned;
		public ExportExcel ExportMfrRemaining;
		public ExportExcel ExportMfrToReturn;
		public ExportExcel ExportMfrDN;
	}

	public class ManageParameters
	{
		/// <summary>Cadence install folder from the INI file, when it names one.</summary>
		public string CadenceInstallDir { get; set; }

		/// <summary>The parameters of the JSON file, or null when it is missing or unreadable.</summary>
		public JSONParameters GetParams(string x_strPath)
		{
			try
			{
				return JsonConvert.DeserializeObject<JSONParameters>(File.ReadAllText(x_strPath));
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>False when a member of the parameters is missing.</summary>
		public bool CheckParams(JSONParameters x_Params)
		{
			return typeof(JSONParameters).GetFields().All(f => f.GetValue(x_Params) != null);
		}
	}

	/// <summary>The INI file beside the exe: "[Section]" lines and "Key=Value" lines.</summary>
	public static class IniFile
	{
		public const string FileName = "EPDB.ini";

		public class PathSection
		{
			public string CadenceInstallDir = "";
		}

		public class IniParameters
		{
			public PathSection Path = new PathSection();
		}

		/// <summary>Fills x_Params (always set, empty values when not read); false when the file can't be read.</summary>
		public static bool GetIniParams(ref IniParameters x_Params)
		{
			x_Params = new IniParameters();
			string strFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
			string[] astrLines;
			try
			{
				astrLines = File.ReadAllLines(strFile);
			}
			catch (Exception)
			{
				return false;
			}

			string strSection = "";
			foreach (var strLine in astrLines.Select(l => l.Trim()))
			{
				if (strLine.StartsWith("[") && strLine.EndsWith("]"))
					strSection = strLine.Substring(1, strLine.Length - 2);
				else if (strSection == "Path" && strLine.StartsWith("CadenceInstallDir="))
					x_Params.Path.CadenceInstallDir = strLine.Substring("CadenceInstallDir=".Length).Trim();
			}
			return true;
		}
	}

	/// <summary>The logged-in user.</summary>
	public class UserAccess
	{
		public string Username = "";
		public bool Admin;
	}

	/// <summary>Objects shared by the whole program once the user has logged in.</summary>
	public static class Global
	{
		public static UserAccess UserAccess { get; set; } = new UserAccess();
		public static ManageDataBase DataBase { get; private set; }

		/// <summary>Today as it appears in file names and exports.</summary>
		public static string CurrentDate
		{
			get { return DateTime.Now.ToString("yyyy-MM-dd"); }
		}

		/// <summary>
		/// Reads the rights of the logged-in user again from the users table; before log-in, or
		/// without a connection, there is nothing to read.
		/// </summary>
		public static void ResetUserAccess(ManageDataBase x_DataBase)
		{
			if (x_DataBase == null || UserAccess.Username == "")
				return;
			var table = x_DataBase.SendRequest("SELECT `Admin` FROM `users` WHERE `Username`=@user",
				new Dictionary<string, object> { { "@user", UserAccess.Username } });
			UserAccess.Admin = table.Rows.Count > 0 && Convert.ToBoolean(table.Rows[0]["Admin"]);
		}

		/// <summary>Keeps the connection for the shared objects; x_bResetUser also forgets the user.</summary>
		public static void InitGlobalObject(ManageDataBase x_DataBase, bool x_bResetUser)
		{
			DataBase = x_DataBase;
			if (x_bResetUser)
				UserAccess = new UserAccess();
		}
	}

	/// <summary>Log of the changes made through the program.</summary>
	public static class ManageLog
	{
		public static ManageDataBase DataBase { get; private set; }

		public static void InitDataBase(ManageDataBase x_DataBase)
		{
			DataBase = x_DataBase;
		}
	}

	/// <summary>Validation workflow of the parts.</summary>
	public static class ManageWorkflow
	{
		public static ManageDataBase DataBase { get; private set; }

		public static void Init(ManageDataBase x_DataBase)
		{
			DataBase = x_DataBase;
		}
	}
}
