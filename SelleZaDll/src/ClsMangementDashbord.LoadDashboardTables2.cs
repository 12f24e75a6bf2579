/*
 * Builds a parameterised query from a delimited parameter string, fills a DataTable from it and
 * stores the table in one of several properties. The target property is chosen by a code in field
 * 14. Any failure leaves every target property unchanged and puts the exception text in
 * ErrorMessage.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace SelleZaDll.Apex.SelleZa.Dll
{
	public sealed partial class ClsMangementDashbord : SpanCalculate
	{
		private void LoadDashboardTables2(string parameters)
		{
			// Fields are split on both '|' and ';', so either delimiter counts. Indexes up to 14
			// are read below, so fewer than 15 fields throws IndexOutOfRangeException, which is
			// caught and reported through ErrorMessage.
			string[] array = parameters.Split(new char[]
			{
				'|',
				';'
			});
			DataTable dataTable = new DataTable();
			try
			{
				// Cleared first so that a successful call does not leave the message from an
				// earlier failure.
				this.ErrorMessage = "";
				string text = "";
				text += "\r\n";
				// Fields 0 and 1 become part of SQL variable names rather than parameters, so they
				// go through VariableSuffix before being concatenated.
				string name0 = ClsMangementDashbord.VariableSuffix(Conversions.ToString(array[0]));
				string name1 = ClsMangementDashbord.VariableSuffix(Conversions.ToString(array[1]));
				text = text + "DECLARE @n" + name0 + " INT, \r\n";
				text = text + "@n" + name1 + " INT, \r\n";
				text += "@nPeriodID INT, \r\n";
				text = text + "@nKPIID INT, \r\n";
				text += "@nCategoryKPIID INT, \r\n";
				text += "@nIsCustom BIT, \r\n";
				text += "@nType INT, \r\n";
				text += "@nPmsTempltId INT, \r\n";
				text += "@nMenuItemId INT \r\n";
				text += "\r\n";
				text = text + "SET @n" + name0 + " = 1\r\n";
				text = text + "SET @n" + name1 + " = 1\r\n";
				text += "SET @nPeriodID = 0 \r\n";
				text += "SET @nKPIID = 0 \r\n";
				text += "SET @nCategoryKPIID = 0 \r\n";
				text += "SET @nIsCustom = 1 \r\n";
				text += "SET @nType = 0\r\n";
				text += "SET @nPmsTempltId = 6 \r\n";
				text += "SET @nMenuItemId = 62 \r\n";
				// Each variable first gets a fixed default and is then overwritten from a
				// parameter. A parameter that SQL Server cannot convert to INT makes the batch
				// fail, and that error lands in ErrorMessage.
				text += "SET @nPeriodID = @pPeriodID \r\n";
				text += "SET @nKPIID = @pKPIID \r\n";
				text += "SET @nCategoryKPIID = @pCategoryKPIID \r\n";
				// A blank field 5 sets @nIsCustom to 0; any non-blank value leaves the default of
				// 1.
				bool flag = Operators.CompareString(array[5].Trim(), "", false) == 0;
				if (flag)
				{
					text += "SET @nIsCustom = 0 \r\n";
				}
				text += "SET @nType = @pType\r\n";
				text += "SET @nPmsTempltId = @pPmsTempltId\r\n";
				text += "SET @nMenuItemId = @pMenuItemId\r\n";
				text += "SELECT \r\n";
				text += "PMSGapSatisfaction.NPMS_GapSatisfactionLevelId \r\n";
				// Column aliases and the table name come from SqlNames.Resolve instead of
				// literals.
				text = text + ", PMSGapSatisfaction.CNAME " + SqlNames.Resolve(SqlName.GapLevelName, "", "") + " \r\n";
				text = text + ", PMSGapSatisfaction.VSYMBOL " + SqlNames.Resolve(SqlName.GapLevelSymbol, "", "") + " \r\n";
				text = text + ", PMSGapSatisfaction.NSORTORDER " + SqlNames.Resolve(SqlName.GapLevelSortOrder, "", "") + "\r\n";
				text += "FROM \r\n";
				text = text + " dbo." + SqlNames.Resolve(SqlName.GapSatisfactionTable, "", "") + " ";
				// QueryText is used as the connection string for the adapter.
				SqlDataAdapter adapter = new SqlDataAdapter(text, this.QueryText);
				// AddWithValue is given trimmed strings, so the parameters are sent as string
				// types and converted on the server by the SET statements.
				adapter.SelectCommand.Parameters.AddWithValue("@pPeriodID", Conversions.ToString(array[2]).Trim());
				adapter.SelectCommand.Parameters.AddWithValue("@pKPIID", Conversions.ToString(array[3]).Trim());
				adapter.SelectCommand.Parameters.AddWithValue("@pCategoryKPIID", Conversions.ToString(array[4]).Trim());
				adapter.SelectCommand.Parameters.AddWithValue("@pType", Conversions.ToString(array[6]).Trim());
				adapter.SelectCommand.Parameters.AddWithValue("@pPmsTempltId", Conversions.ToString(array[7]).Trim());
				adapter.SelectCommand.Parameters.AddWithValue("@pMenuItemId", Conversions.ToString(array[8]).Trim());
				object obj = adapter;
				string sCommandText = "Fill";
				object[] array2 = new object[1];
				array2[0] = dataTable;
				bool[] array4 = new bool[1];
				array4[0] = true;
				// Fill is called late-bound. The true flag asks for the argument to be copied back
				// by reference, and the copied-back value is re-read below only when that
				// happened.
				NewLateBinding.LateCall(obj, null, sCommandText, array2, null, null, array4, false);
				bool flag2 = array4[0];
				if (flag2)
				{
					dataTable = (DataTable)Conversions.ChangeType(array2[0], typeof(DataTable));
				}
				string text2 = array[14].Trim();
				// Comparisons are binary, so case matters and matching is exact after trimming.
				bool flag4 = Operators.CompareString(text2, "oTsO", false) == 0;
				if (flag4)
				{
					this.SummaryTable2 = dataTable;
				}
				else
				{
					bool flag5 = Operators.CompareString(text2, "oTpO", false) == 0;
					if (flag5)
					{
						this.DetailTable2 = dataTable;
					}
					else
					{
						bool flag6 = Operators.CompareString(text2, "oToPD", false) == 0;
						if (flag6)
						{
							this.HistoryTable2 = dataTable;
						}
						else
						{
							bool flag7 = Operators.CompareString(text2, "oCpKMS", false) == 0;
							if (flag7)
							{
								this.TrendTable = dataTable;
							}
							else
							{
								bool flag8 = Operators.CompareString(text2, "oDIv", false) == 0;
								if (flag8)
								{
									this.AlertTable2 = dataTable;
								}
								else
								{
									bool flag9 = Operators.CompareString(text2, "oCpPMS", false) == 0;
									if (flag9)
									{
										this.StatusTable = dataTable;
									}
									else
									{
										bool flag10 = Operators.CompareString(text2, "oMiS", false) == 0;
										if (flag10)
										{
											this.ThresholdTable = dataTable;
										}
										else
										{
											bool flag11 = Operators.CompareString(text2, "oToYs", false) == 0;
											if (flag11)
											{
												this.CountTable = dataTable;
											}
											else
											{
												bool flag12 = Operators.CompareString(text2, "oTySt", false) == 0;
												if (flag12)
												{
													this.ScoreTable = dataTable;
												}
												else
												{
													bool flag13 = Operators.CompareString(text2, "oTyyS", false) == 0;
													if (flag13)
													{
														this.ErrorLogTable = dataTable;
													}
													else
													{
														// A blank field 14 goes to FallbackTable. A
														// non-blank value that matches none of the codes
														// stores the table nowhere.
														bool flag14 = Operators.CompareString(text2, "", false) == 0;
														if (flag14)
														{
															this.FallbackTable = dataTable;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.ErrorMessage = ex.Message;
			}
		}

		/// <summary>
		/// Accepts only letters, digits and underscores, so a name concatenated into the DECLARE
		/// and SET text cannot add other SQL. Any other character throws ArgumentException, which
		/// the caller's catch turns into ErrorMessage.
		/// </summary>
		private static string VariableSuffix(string name)
		{
			foreach (char c in name)
			{
				if (!char.IsLetterOrDigit(c) && c != '_')
				{
					throw new ArgumentException("Invalid variable name: " + name);
				}
			}
			return name;
		}
	}
}
