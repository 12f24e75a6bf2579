/*
 * Fetches per-exchange margin and penalty rows and returns them as one compressed package.
 * GetManualSpanJVDet drives the work: for each distinct exchange it either reads a previously
 * saved, compressed file from the download folder or queries the DAL and maps the rows.
 * ConvertToMargin turns each DataRow into a ManualSpanPnenatyJV and asks GetMarginValue which
 * column to read for each margin field, based on the operation code. Each serialized list is
 * wrapped in a ListContainer, and Compressor.Execute packs the containers into the returned
 * clsZipFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace BLL
{
    public class bllChequeDishonour
    {
        #region Private Data

        /// <summary>
        /// User passed to the constructor; every DAL object this class creates receives it.
        /// </summary>
        private Model.modUser mCurrUserobj;

        #endregion Private Data


        #region Constructor
        public bllChequeDishonour(Model.modUser vCurrUserobj)
        {
            currentUserObj = vCurrUserobj;
        }

        #endregion Constructor

        #region Private and Protected Properties

        private Model.modUser currentUserObj
        {
            get { return mCurrUserobj; }
            set { mCurrUserobj = value; }
        }

        #endregion Private and Protected Properties


     
        /// <summary>
        /// Loops over the distinct exchanges and builds one serialized margin list per exchange.
        /// When OptionName has no '~', an exchange adds a container only if its query returned
        /// rows. A null lstExchange, or exchanges with no data, give a package with no items.
        /// </summary>
        public Model.clsZipFile GetManualSpanJVDet(List<Model.getExchangemaster> lstExchange, DateTime ldStartDate, DateTime ldEndDate, string OptionName)
        {
            List<Model.ListContainer> lstItem = new List<Model.ListContainer>();
            if (lstExchange != null)
            {
                // Keeps the first entry for each EXCHANGE value, so that entry's OPERATION is the
                // one used for the exchange's query.
                lstExchange = lstExchange
                                .GroupBy(x => new { x.EXCHANGE})
                                .Select(y => y.First())
                                .ToList();
                foreach (Model.getExchangemaster _lo in lstExchange)
                {
                    string _Exchange = _lo.EXCHANGE;
                    string _Operation = _lo.OPERATION;
                    List<Model.ManualSpanPnenatyJV> lstJv = new List<Model.ManualSpanPnenatyJV>();
                    DataTable dtJV = null;
                    // A '~' in OptionName means the second segment names a saved file under the
                    // download folder, to be read instead of querying the database.
                    if (OptionName != null && OptionName.Contains("~"))
                    {
                        // For example, "X~jv.dat" splits into ["X", "jv.dat"], and "jv.dat"
                        // becomes the file name.
                        List<string> lststr = OptionName.Split('~').ToList<string>();
                        if (lststr.Count > 1)
                        {
                            // The file's bytes are decompressed and then deserialized, so the file
                            // must hold a compressed, serialized List of ManualSpanPnenatyJV.
                            byte[] byt = Compressor.ConvertFileToByteArr(GetDownloadFilePath(lststr[1]));
                            byte[] Result = Compressor.getUncompressByteArray(byt, "");
                            // The 'as' cast yields null rather than throwing when the deserialized
                            // object is some other type.
                            lstJv = Serialization.Server.Deserialize(Result) as List<Model.ManualSpanPnenatyJV>;
                            lstJv = ChangeExchange(lstJv, _Exchange);
                            
                        }
                        else
                        {
                            dtJV = new DAL.dalChequesDishonour(currentUserObj).GetManualSpanJVDet(_Exchange, _Operation, ldStartDate, ldEndDate);
                          
                            lstJv = ConvertToMargin(_Operation, dtJV);

                            if (lstJv.Count > 0)
                                lstJv = ChangeExchange(lstJv, _Exchange);
                        }
                        // lstItem is replaced by a one-item collection holding this exchange's
                        // list.
                        lstItem = Compressor.AddCollection(new byte[][]{Compressor.ExeByte(lstJv)});
                    }
                    else
                    {
                        dtJV = new DAL.dalChequesDishonour(currentUserObj).GetManualSpanJVDet(_Exchange, _Operation, ldStartDate, ldEndDate);

                        
                        // Exchanges whose query returns null or no rows add nothing to lstItem.
                        if (dtJV != null && dtJV.Rows.Count > 0)
                        {
                            lstJv = ConvertToMargin(_Operation, dtJV,_Exchange);
                            lstItem.Add(new Model.ListContainer() { ListItem = Compressor.ExeByte(lstJv) });
                        }
                    }
                }
            }
            // With no containers added, an empty list is compressed and returned.
            return Compressor.Execute(lstItem);
        }

        /// <summary>
        /// Resolves a file name to a full path under the download folder and throws
        /// UnauthorizedAccessException if the resolved path lies outside that folder.
        /// </summary>
        private static string GetDownloadFilePath(string lcFileName)
        {
            string lcBase = bllBase.getDownloadPath() ?? string.Empty;
            // A null or empty download path falls back to the current working directory.
            string lcRoot = Path.GetFullPath(lcBase.Length == 0 ? "." : lcBase);
            // The base always names a directory; the root gets a trailing separator so the root
            // check cannot match a sibling folder sharing the base's name prefix.
            if (!lcRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                lcRoot += Path.DirectorySeparatorChar;
            string lcFull = Path.GetFullPath(lcRoot + (lcFileName ?? string.Empty));
            // For example, with root "C:\dl\", "a.zip" resolves to "C:\dl\a.zip" and passes, while
            // "..\x.zip" resolves to "C:\x.zip" and throws. A null file name resolves to the root
            // itself.
            if (!lcFull.StartsWith(lcRoot, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException("The requested file is outside the download folder.");
            return lcFull;
        }

        /// <summary>
        /// Returns the list it was given; lcExc is not read.
        /// </summary>
        private List<Model.ManualSpanPnenatyJV> ChangeExchange(List<Model.ManualSpanPnenatyJV> lstMargin, string lcExc)
        {
            return lstMargin;
        }

        /// <summary>
        /// Maps every row of dtJV to a ManualSpanPnenatyJV, stamping each one with Exchange, which
        /// defaults to an empty string. dtJV must not be null. An empty table gives an empty list.
        /// </summary>
        private List<Model.ManualSpanPnenatyJV> ConvertToMargin(string OPERATION, DataTable dtJV, string Exchange = "")
        {
            List<Model.ManualSpanPnenatyJV> oJV = null;
            string lcMarginType = nameof(Model.Types.ValueType.SPANMARGIN);
            string lcMarginCollType = nameof(Model.Types.ValueType.SPANMARGINC);
            string lcShortMarginType = nameof(Model.Types.ValueType.SPANMARGINSHORT);
            // Every column read directly by name must be present, because the DataRow indexer
            // throws for an unknown column. Only the three margin fields and CTERMCODE check first
            // whether their column exists.
            oJV = dtJV.Rows.OfType<DataRow>()
                            .Select(dr =>
                            {
                                return new Model.ManualSpanPnenatyJV
                                {
                                    DTRANSACTIONDATE = bllBase.DateTime(dr["DTRANSACTIONDATE"]),
                                    CCLIENTCODE = bllBase.String(dr["CCLIENTCODE"]),
                                    CCLIENTNAME = bllBase.String(dr["CCLIENTNAME"]),
                                    CFAMILY = bllBase.String(dr["CFAMILY"]),
                                    CBRANCHCODE = bllBase.String(dr["CBRANCHCODE"]),
                                    CSUBFAMILY = bllBase.String(dr["CSUBFAMILY"]),
                                    CDEALERCODE = bllBase.String(dr["CDEALERCODE"]),
                                    CTEAMLEADER = bllBase.String(dr["CTEAMLEADER"]),
                                    CINTRODUCERCODE = bllBase.String(dr["CINTRODUCERCODE"]),
                                    CRELATIONSHIPCODE = bllBase.String(dr["CRELATIONSHIPCODE"]),
                                    NSETTLERANK = bllBase.Int32(dr["NSETTLERANK"]),
                                    CMORETHAN5 = bllBase.String(dr["CMORETHAN5"]),
                                    CCONTI3TIMES = bllBase.String(dr["CCONTI3TIMES"]),

                                    NNSEFMAR =  GetMarginValue(OPERATION, dtJV, dr, lcMarginType),
                                    NNSEFMARCOLL = GetMarginValue(OPERATION, dtJV, dr, lcMarginCollType),
                                    NNSEFSHORTMAR = GetMarginValue(OPERATION, dtJV, dr, lcShortMarginType),
                                    NPENALTY = bllBase.Int32(dr["NPENALTY"]),
                                    CEMAILADDRESS = bllBase.String(dr["CEMAILADDRESS"]),
                                    CTERMCODE = (dtJV.Columns.Contains("CTERMCODE"))? bllBase.String(dr["CTERMCODE"]): string.Empty,
                                    Exchange = Exchange
                                };
                            }
                            ).ToList<Model.ManualSpanPnenatyJV>();
            return oJV;
        }

        /// <summary>
        /// Chooses the source column for one margin field from the value type and the operation
        /// code, and returns 0 when that column is missing from dtJV. strType must be one of the
        /// nameof strings that ConvertToMargin passes, or the result is 0. For example, operation
        /// CLGMCX with SPANMARGINC reads NSPANMARGINC, and an operation that matches none of the
        /// listed ones reads NMARGIN.
        /// </summary>
        private int GetMarginValue(string OPERATION, DataTable dtJV, DataRow dr, string strType)
        {
            if(strType == nameof(Model.Types.ValueType.SPANMARGIN)) // SPAN
            {
                if(OPERATION == nameof(Model.Types.Operation.CLG)) //CDx
                {
                    return (dtJV.Columns.Contains("NSPANMARGIN")) ? (bllBase.Int32(dr["NSPANMARGIN"])) : 0; 
                }
                else if (OPERATION == nameof(Model.Types.Operation.CLGMCXSX)) //MCX SX
                {
                    return (dtJV.Columns.Contains("NSPANMARGIN")) ? (bllBase.Int32(dr["NSPANMARGIN"])) : 0; 
                }
                else if (OPERATION == nameof(Model.Types.Operation.CLGMCX)) //MCX
                {
                    return (dtJV.Columns.Contains("NSPANMARGIN")) ? (bllBase.Int32(dr["NSPANMARGIN"])) : 0; 
                }
                else if (OPERATION == nameof(Model.Types.Operation.CLGNCDEXPAND)) // NCDEX, NCDEXCDX
                {
                    return (dtJV.Columns.Contains("NSPANMARGIN")) ? (bllBase.Int32(dr["NSPANMARGIN"])) : 0; 
                }
                else if (OPERATION == nameof(Model.Types.Operation.CLGBSX)) //BSX MII
                {
                    return (dtJV.Columns.Contains("NSPANMARGIN")) ? (bllBase.Int32(dr["NSPANMARGIN"])) : 0; 
                }
                else
                {
                    return (dtJV.Columns.Contains("NMARGIN")) ? (bllBase.Int32(dr["NMARGIN"])) : 0; 
                }
            }
            else if(strType == nameof(Model.Types.ValueType.SPANMARGINC)) // SPAN COLL
            {
                // CLG is the only operation here that reads NSPANMARCOLL. The other named
                // operations read NSPANMARGINC.
                if(OPERATION == nameof(Model.Types.Operation.CLG))  //CDx
                {
                    return (dtJV.Columns.Contains("NSPANMARCOLL")) ? (bllBase.Int32(dr["NSPANMARCOLL"])) : 0; 
                }
                else if (OPERATION == nameof(Model.Types.Operation.CLGMCXSX)) //MCX SX
                {
                    return (dtJV.Columns.Contains("NSPANMARGINC")) ? (bllBase.Int32(dr["NSPANMARGINC"])) : 0; 
                }
                else if (OPERATION == nameof(Model.Types.Operation.CLGMCX)) //MCX
                {
                    return (dtJV.Columns.Contains("NSPANMARGINC")) ? (bllBase.Int32(dr["NSPANMARGINC"])) : 0; 
                }
                else if (OPERATION == nameof(Model.Types.Operation.CLGNCDEXPAND)) // NCDEX, NCDEXCDX
                {
                    return (dtJV.Columns.Contains("NSPANMARGINC")) ? (bllBase.Int32(dr["NSPANMARGINC"])) : 0; 
                }
                else if (OPERATION == nameof(Model.Types.Operation.CLGBSX)) //BSX MII
                {
                    return (dtJV.Columns.Contains("NSPANMARGINC")) ? (bllBase.Int32(dr["NSPANMARGINC"])) : 0; 
                }
                else 
                {
                    return (dtJV.Columns.Contains("NMARGIN")) ? (bllBase.Int32(dr["NMARGIN"])) : 0; 
                }
            }
            else if(strType == nameof(Model.Types.ValueType.SPANMARGINSHORT)) // SHORT
            {
                // For short margin, only CLG reads NSPANMARGIN. Every other operation falls back
                // to NMARGIN.
                if (OPERATION == nameof(Model.Types.Operation.CLG)) //CDx
                {
                    return (dtJV.Columns.Contains("NSPANMARGIN")) ? (bllBase.Int32(dr["NSPANMARGIN"])) : 0; 
                }
                else
                {
                    return (dtJV.Columns.Contains("NMARGIN")) ? (bllBase.Int32(dr["NMARGIN"])) : 0; 
                }
            }
            else
            {
                // Any other value type gives 0.
                return 0;
            }
        }
    }
}
