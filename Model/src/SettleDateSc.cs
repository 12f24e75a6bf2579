/*
 * Holds a date range and a book type code as a model that protobuf-net serializes, with every
 * public property taken as an implicit field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SettleDateSc : ModelBase<SettleDateSc>
    {
        public DateTime DSTARTDATE { get; set; }
        public DateTime DENDDATE { get; set; }
        public string CBOOKTYPECODE { get; set; }
    }

}
