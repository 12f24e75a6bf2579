using System;
using ProtoBuf;

namespace Model.LiveMarginReport
{
    /// <summary>
    /// ImplicitFields.AllPublic numbers fields alphabetically by name, so renaming or adding a
    /// property can shift the other tags.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modMrgnCalcAddPstn : Model.ModelBase<modMrgnCalcAddPstn>
    {
        public string CSCRIPTCODE { get; set; }
        public double NSTRIKEPRICE { get; set; }
        public string COPTIONTYPE { get; set; }
        public string DEXPIRYDATE { get; set; }
        public double NQUANTITY { get; set; }
        public string mMarginVariablesEntity { get; set; }
    }
}
