// Stand-in for daytodaymasters.daytoday, the product's day-to-day rates library that DAL calls
// (no-delivery periods, daily margin, badla and volatility rates). Its queries are not in the
// source and can't be worked out from the callers, so it is not rebuilt (see README,
// "Stand-ins"): every member leaves the reason in the session's gcErrormessage, the way the
// product's libraries report a failure, and returns null; the DAL caller hands that message on as
// a fault.
using System.Data;
using Velmera;

namespace daytodaymasters
{
    public class daytoday
    {
        private static DataTable NotInSource(ldclasslibrary loVelmera, string tcMember)
        {
            loVelmera.gcErrormessage = string.Format("1; daytodaymasters.daytoday.{0}: the product's day-to-day rates library is not part of this build.", tcMember);
            return null;
        }

        public DataTable getNoDeliveryInformation(string tcSettlementfilter, int tnAngleselection, ldclasslibrary loVelmera)
        {
            return NotInSource(loVelmera, "getNoDeliveryInformation");
        }

        public DataTable getDailymargin(string tcSettlementfilter, int tnAngleselection, ldclasslibrary loVelmera)
        {
            return NotInSource(loVelmera, "getDailymargin");
        }

        public DataTable getBadlarate(string tcSettlementfilter, int tnAngleselection, ldclasslibrary loVelmera)
        {
            return NotInSource(loVelmera, "getBadlarate");
        }

        public DataTable getVolatilityrate(string tcSettlementfilter, int tnAngleselection, ldclasslibrary loVelmera)
        {
            return NotInSource(loVelmera, "getVolatilityrate");
        }
    }
}
