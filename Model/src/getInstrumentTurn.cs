/*
 * Holds one row of per-client trading figures. It has a set of string codes for the client and the
 * people and levels attached to it, then a turnover and brokerage pair of doubles for each
 * instrument category, plus an other pair and a total pair. Each member is a private field behind
 * a public get/set property with no checks, so any value is stored as given, including null
 * strings and negative or NaN numbers. The class is marked for protobuf-net serialization and
 * derives from ModelBase with itself as the type argument.
 */
using System.ComponentModel.DataAnnotations;

namespace Model
{
	/// <summary>
	/// ImplicitFields.AllPublic makes protobuf-net serialize every public property here without
	/// ProtoMember attributes, numbering them in alphabetical order of member name. Adding,
	/// removing or renaming a property can therefore shift the numbers of others and stop data
	/// written earlier from reading back correctly. The private backing fields are not public, so
	/// they are not serialized on their own.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields=ProtoBuf.ImplicitFields.AllPublic)]

	public class getInstrumentTurn: ModelBase<getInstrumentTurn>
	{
        #region 构造函数

        /// <summary>
        /// Does nothing, so all strings start null and all doubles start at 0. Being parameterless,
        /// it lets protobuf-net create an instance before it fills in the properties.
        /// </summary>
        public getInstrumentTurn()
        {
        }
        #endregion

        #region 字段属性

        /// <summary>
        /// The identifying codes come first. None is validated, trimmed or checked against the
        /// others, so an empty string and null remain distinct values.
        /// </summary>
        private string clientCode;
		/// <summary>
		/// 客户端代码
		/// </summary>	
		public string CCLIENTCODE
		{
			get{ return clientCode; }
			set { clientCode = value; }
		}

		private string clientName;
		/// <summary>
		/// 客户端名字
		/// </summary>	
		public string CCLIENTNAME
		{
			get{ return clientName; }
			set { clientName = value; }
		}

		private string branchCode;
		/// <summary>
		/// 交易单元代码
		/// </summary>	
		public string CBRANCHCODE
		{
			get{ return branchCode; }
			set { branchCode = value; }
		}

		private string familyCode;
		/// <summary>
		/// 客户级别代码
		/// </summary>	
		public string CFAMILYCODE
		{
			get{ return familyCode; }
			set { familyCode = value; }
		}

		private string subCode;
		/// <summary>
		/// 等级打分明细代码 
		/// </summary>	
		public string CSUBCODE
		{
			get{ return subCode; }
			set { subCode = value; }
		}

		private string terminalCode;
		/// <summary>
		/// 交易代码
		/// </summary>	
		public string CTERMINALCODE
		{
			get{ return terminalCode; }
			set { terminalCode = value; }
		}



		private string subFamily;
		/// <summary>
		/// 交易方式
		/// </summary>	
		public string CSUBFAMILY
		{
			get{ return subFamily; }
			set { subFamily = value; }
		}

		private string dealerCode;
		/// <summary>
		/// 开发代表
		/// </summary>	
		public string CDEALERCODE
		{
			get{ return dealerCode; }
			set { dealerCode = value; }
		}

		private string teamLeader;
		/// <summary>
		/// 交易团队
		/// </summary>	
		public string CTEAMLEADER
		{
			get{ return teamLeader; }
			set { teamLeader = value; }
		}

		private string introducerCode;
		/// <summary>
		/// 佣金介绍人
		/// </summary>	
		public string CINTRODUCERCODE
		{
			get{ return introducerCode; }
			set { introducerCode = value; }
		}

		private string relationshipCode;
		/// <summary>
		/// 关系人代码
		/// </summary>	
		public string CRELATIONSHIPCODE
		{
			get{ return relationshipCode; }
			set { relationshipCode = value; }
		}

		private string exchLevel;
		/// <summary>
		/// 交易所交易级别
		/// </summary>	
		public string CEXCHLEVEL
		{
			get{ return exchLevel; }
			set { exchLevel = value; }
		}

		/// <summary>
		/// From here on each category has a Turn property followed by a Brok property, such as
		/// NFUTIDXTURN with NFUTIDXBROK. A category that was never set reads as 0 rather than as
		/// missing.
		/// </summary>
		private double futIdxTurn;
		/// <summary>
		/// 股指期货交易量
		/// </summary>	
		public double NFUTIDXTURN
		{
			get{ return futIdxTurn; }
			set { futIdxTurn = value; }
		}

		/// <summary>
		/// Figures are binary doubles, so adding many of them can drift from an exact decimal
		/// result; for example, 0.1 + 0.2 gives 0.30000000000000004.
		/// </summary>
		private double futIdxBrok;
		/// <summary>
		/// 股指期货佣金
		/// </summary>	
		public double NFUTIDXBROK
		{
			get{ return futIdxBrok; }
			set { futIdxBrok = value; }
		}

		private double optIdxTurn;
		/// <summary>
		/// 股指期权交易量
		/// </summary>	
		public double NOPTIDXTURN
		{
			get{ return optIdxTurn; }
			set { optIdxTurn = value; }
		}

		private double optIdxBrok;
		/// <summary>
		/// 股指期权佣金
		/// </summary>	
		public double NOPTIDXBROK
		{
			get{ return optIdxBrok; }
			set { optIdxBrok = value; }
		}

		private double futStkTurn;
		/// <summary>
		/// 个股期货交易量
		/// </summary>	
		public double NFUTSTKTURN
		{
			get{ return futStkTurn; }
			set { futStkTurn = value; }
		}

		private double futStkBrok;
		/// <summary>
		/// 个股期货佣金
		/// </summary>	
		public double NFUTSTKBROK
		{
			get{ return futStkBrok; }
			set { futStkBrok = value; }
		}

		private double optStkTurn;
		/// <summary>
		/// 个股期权交易量
		/// </summary>	
		public double NOPTSTKTURN
		{
			get{ return optStkTurn; }
			set { optStkTurn = value; }
		}

		private double optStkBrok;
		/// <summary>
		/// 个股期权佣金
		/// </summary>	
		public double NOPTSTKBROK
		{
			get{ return optStkBrok; }
			set { optStkBrok = value; }
		}

		/// <summary>
		/// The pairs from here through NOPTCOMBROK follow the same Turn-then-Brok pattern as the
		/// documented categories above, but they carry no summary of their own.
		/// </summary>
		private double senFutTurn;
		public double NSENFUTTURN
		{
			get{ return senFutTurn; }
			set { senFutTurn = value; }
		}

		private double senFutBrok;
		public double NSENFUTBROK
		{
			get{ return senFutBrok; }
			set { senFutBrok = value; }
		}

		private double senOptTurn;
		public double NSENOPTTURN
		{
			get{ return senOptTurn; }
			set { senOptTurn = value; }
		}

		private double senOptBrok;
		public double NSENOPTBROK
		{
			get{ return senOptBrok; }
			set { senOptBrok = value; }
		}

		private double futCurTurn;
		public double NFUTCURTURN
		{
			get{ return futCurTurn; }
			set { futCurTurn = value; }
		}

		private double futCurBrok;
		public double NFUTCURBROK
		{
			get{ return futCurBrok; }
			set { futCurBrok = value; }
		}

		private double msxFutTurn;
		public double NMSXFUTTURN
		{
			get{ return msxFutTurn; }
			set { msxFutTurn = value; }
		}

		private double msxFutBrok;
		public double NMSXFUTBROK
		{
			get{ return msxFutBrok; }
			set { msxFutBrok = value; }
		}

		private double futComTurn;
		public double NFUTCOMTURN
		{
			get{ return futComTurn; }
			set { futComTurn = value; }
		}

		private double futComBrok;
		public double NFUTCOMBROK
		{
			get{ return futComBrok; }
			set { futComBrok = value; }
		}

		private double sptComTurn;
		public double NSPTCOMTURN
		{
			get{ return sptComTurn; }
			set { sptComTurn = value; }
		}

		private double sptComBrok;
		public double NSPTCOMBROK
		{
			get{ return sptComBrok; }
			set { sptComBrok = value; }
		}

		private double comSptTurn;
		public double NCOMSPTTURN
		{
			get{ return comSptTurn; }
			set { comSptTurn = value; }
		}

		private double comSptBrok;
		public double NCOMSPTBROK
		{
			get{ return comSptBrok; }
			set { comSptBrok = value; }
		}

		private double futIrdTurn;
		public double NFUTIRDTURN
		{
			get{ return futIrdTurn; }
			set { futIrdTurn = value; }
		}

		private double futIrdBrok;
		public double NFUTIRDBROK
		{
			get{ return futIrdBrok; }
			set { futIrdBrok = value; }
		}

		private double optCurTurn;
		public double NOPTCURTURN
		{
			get{ return optCurTurn; }
			set { optCurTurn = value; }
		}

		private double optCurBrok;
		public double NOPTCURBROK
		{
			get{ return optCurBrok; }
			set { optCurBrok = value; }
		}

		private double usdFutTurn;
		public double NUSDFUTTURN
		{
			get{ return usdFutTurn; }
			set { usdFutTurn = value; }
		}

		private double usdFutBrok;
		public double NUSDFUTBROK
		{
			get{ return usdFutBrok; }
			set { usdFutBrok = value; }
		}

		private double futIrtTurn;
		public double NFUTIRTTURN
		{
			get{ return futIrtTurn; }
			set { futIrtTurn = value; }
		}

		private double futIrtBrok;
		public double NFUTIRTBROK
		{
			get{ return futIrtBrok; }
			set { futIrtBrok = value; }
		}

		private double optComTurn;
		public double NOPTCOMTURN
		{
			get{ return optComTurn; }
			set { optComTurn = value; }
		}

		private double optComBrok;
		public double NOPTCOMBROK
		{
			get{ return optComBrok; }
			set { optComBrok = value; }
		}

		/// <summary>
		/// The other pair is set directly like the category pairs, and nothing here derives it from
		/// them.
		/// </summary>
		private double othersTurn;
		/// <summary>
		/// 其他交易量
		/// </summary>	
		public double NOTHERSTURN
		{
			get{ return othersTurn; }
			set { othersTurn = value; }
		}

		private double othersBrok;
		/// <summary>
		/// 其他交易佣金
		/// </summary>	
		public double NOTHERSBROK
		{
			get{ return othersBrok; }
			set { othersBrok = value; }
		}

		/// <summary>
		/// NTOTTURN is stored independently of the category values. If a caller raises NFUTIDXTURN
		/// from 100 to 150, the total keeps its old value until the caller also sets it.
		/// </summary>
		private double totTurn;
		/// <summary>
		/// 总交易量
		/// </summary>	
		public double NTOTTURN
		{
			get{ return totTurn; }
			set { totTurn = value; }
		}

		/// <summary>
		/// Like the turnover total, the brokerage total is not recomputed when any Brok property
		/// changes, so whoever fills the row must keep it in step.
		/// </summary>
		private double totBrok;
		/// <summary>
		/// 总交易佣金
		/// </summary>	
		public double NTOTBROK
		{
			get{ return totBrok; }
			set { totBrok = value; }
		}
		#endregion
	}
}
