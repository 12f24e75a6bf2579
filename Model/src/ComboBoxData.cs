/*
 * Pairs a display text with a string value for a combo box entry and stores both through
 * ModelBase's SetValue. It also exposes the value as an integer that is computed on each read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ComboBoxData : ModelBase<ComboBoxData>
    {
        string _DisplayMember;
        string _CValueMember;

        [Display(Name = "Display", Order = 1)]
        public string DisplayMember
        {
            get { return _DisplayMember; }
            set { SetValue(ref _DisplayMember, value, "DisplayMember"); }
        }

        [Display(Name = "Value", Order = 2)]
        public string CValueMember
        {
            get { return _CValueMember; }
            set { SetValue(ref _CValueMember, value, "CValueMember"); }
        }

        /// <summary>
        /// In effect read-only: the setter discards its input and the getter parses CValueMember.
        /// For example, "42" gives 42, while null, "abc", "3.5" or a number beyond int range gives
        /// 0.
        /// </summary>
        [Display(Name = "Value Member", AutoGenerateField = false)]
        public int NValueMember
        {
            get { return ConvertToInt32(CValueMember); }
            set { }
        }

        int ConvertToInt32(object vColumnname)
        {
            try
            {
                int vValueOut = 0;
                if (int.TryParse(Convert.ToString(vColumnname), out vValueOut))
                {
                    return vValueOut;
                }
                else
                {
                    return vValueOut;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
