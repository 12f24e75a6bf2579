/*
 * Describes one account entry for a combo box, serialized through protobuf with every public
 * property included. Its Display attributes supply the captions, ordering and hidden fields for
 * any view that generates fields from them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using DisplayAttribute = System.ComponentModel.DataAnnotations.DisplayAttribute;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ComboBoxDataEntity : ModelBase<ComboBoxDataEntity>
    {
        /// <summary>
        /// Order puts the name first, the code (CValueMember) second and the number third, which
        /// differs from the declaration order; the two int members are hidden from generated
        /// fields.
        /// </summary>
        [Display(Name = "Account Name", Order = 1)]
        public string DisplayMember { get; set; }
        [Display(Name = "Account Number", Order = 3)]
        public string AccountNumber { get; set; }
        [Display(Name = "Account Code", Order = 2)]
        public string CValueMember { get; set; }
        [Display(Name = "CMS Bank", AutoGenerateField = true)]
        public string CMSBank { get; set; }
        [Display(Name = "Value Member", AutoGenerateField = false)]
        public int NValueMember { get; set; }
        [Display(Name = "CMS Type", AutoGenerateField = false)]
        public int nCmsType { get; set; }
    }
}
