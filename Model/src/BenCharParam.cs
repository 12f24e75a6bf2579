/*
 * Holds a flat set of dates, amounts, int options and strings as one value type that protobuf-net
 * can serialize. As a struct it is copied on assignment, so a change made to a copy leaves the
 * original unchanged.
 */
using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// AllPublic makes protobuf-net infer tags for every public field, so adding, removing or
    /// renaming a field can change tags and break data written earlier.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public struct BenCharParam
    {
        public DateTime tdStartdate;
        public DateTime tdEnddate;
        public DateTime tdMarketdate;
        public DateTime tdJournaldate;
        public double tnBentopoolcharge;
        public double tnIntercharge;
        public double tnOffmarket;
        public int tnSpecialvallan;
        public int tnBothside;
        public int tnPerscriponlyonce;
        public int tnInpercentage;
        public int tnChargetype;

        public string tcSeriescode;
        public string tcSeriestag;
        public string tcExchcode;
        public string tcNarrationline1;
        public string tcNarrationline2;
        public string tcNarrationline3;
        public string tcNarrationline4;
        public string tcSpecialjv;
        public string tcOffsetaccount;
        public string tcSpecialbooktypecode;
        public string tcDematfilter;
        public string tcFileGenerate;
        public string tcBroksetoffacc;
        public int tnExcludePOA;
        public int tnActiveclients;
        public string tcRakshaksqlsource;
        public string tcRakshaksqluser;
        public string tcRakshaksqlpassword;
        public int tnAngleSelection;
    }
}
