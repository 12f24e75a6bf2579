using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetCashCompanySearch : ModelBase<GetCashCompanySearch>
    {
        public string COMPANYCODE { get; set; }
        public string COMPANYNAME { get; set; }
        public string INTERNALCODE { get; set; }
        public string COMPULSORYDEMAT { get; set; }
        /// <summary>
        /// EXPIRYDATE is nullable, so a row without an expiry carries null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? EXPIRYDATE { get; set; }
        public string SYMBOL { get; set; }
        public string CBSECODE { get; set; }
        public string CNSECODE { get; set; }
        public string CNSESERIES { get; set; }
    }
}
