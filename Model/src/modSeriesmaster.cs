using ProtoBuf;
using System;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modSeriesmaster : ModelBase<modSeriesmaster>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the SERIESCODE.
        /// </summary>
        /// <value>The SERIESCODE.</value>
        public string SERIESCODE { get; set; }

        /// <summary>
        /// Gets or sets the SERIESDESC.
        /// </summary>
        /// <value>The SERIESDESC.</value>
        public string SERIESDESC { get; set; }

        /// <summary>
        /// SERIESTAG sorts between SERIESMONTH and SERIESTYPE, and it takes its tag from that
        /// position.
        /// </summary>
        public string SERIESTAG { get; set; }

        /// <summary>
        /// Gets or sets the BRCODE.
        /// </summary>
        /// <value>The BRCODE.</value>
        public string BRCODE { get; set; }

        /// <summary>
        /// Gets or sets the NCORRELATE.
        /// </summary>
        /// <value>The NCORRELATE.</value>
        public string NCORRELATE { get; set; }

        /// <summary>
        /// Gets or sets the SERIESTYPE.
        /// </summary>
        /// <value>The SERIESTYPE.</value>
        public string SERIESTYPE { get; set; }

        /// <summary>
        /// Gets or sets the SERIESMONTH.
        /// </summary>
        /// <value>The SERIESMONTH.</value>
        public string SERIESMONTH { get; set; }

        /// <summary>
        /// Gets or sets the LASTSERIESNO.
        /// </summary>
        /// <value>The LASTSERIESNO.</value>
        public string LASTSERIESNO { get; set; }

        /// <summary>
        /// Gets or sets the EXCHCODE.
        /// </summary>
        /// <value>The EXCHCODE.</value>
        public string EXCHCODE { get; set; }

        /// <summary>
        /// Gets or sets the SERIESDATE.
        /// </summary>
        /// <value>The SERIESDATE.</value>
        public DateTime SERIESDATE { get; set; }


        public string EXCOCDE { get; set; }

        /// <summary>
        /// BANKCODE sorts first alphabetically, so a new member that sorts before it shifts every
        /// tag in this record.
        /// </summary>
        public string BANKCODE { get; set; }


        public string SERIESCODEEXTRA { get; set; }

        #endregion

    }
}
