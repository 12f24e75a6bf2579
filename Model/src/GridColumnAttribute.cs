/*
 * Declares an attribute that carries grid column settings on a property or class, such as header,
 * width, ordering, visibility, an edit mask and a summary. It only stores values: each property is
 * a plain get/set over its field with no checks, so any range or combination rule is left to the
 * code that reads the attribute. ReceiptRequestEntity places it on four of its properties, and
 * only its Amount column uses the mask and summary settings.
 */
using System;

namespace Model
{
    /// <summary>
    /// At most one instance is allowed per target, and Inherited = false means a lookup that asks
    /// for inherited attributes still won't find it on a derived class or overriding property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class GridColumnAttribute : Attribute
    {
        private SummaryItemType _SummaryItemTyp;
        private Boolean _ShowSummary;
        private AutoFilterCondition _AutoFilterCondition;
        /// <summary>
        /// Visible is the only setting that starts at a non-default value, so a column counts as
        /// visible unless it sets Visible = false; every other setting starts at zero, false or
        /// null.
        /// </summary>
        private Boolean _Visible = true;
        private int _Width;
        private string _Header;
        private Boolean _BestFit;
        private int _SortIndex;
        private int _Order;
        private Boolean _EnableMask = false;
        private string _Mask;
        private MaskType _MaskKind;
        private Boolean _MaskUseAsDisplayFormat;

        public AutoFilterCondition AutoFilterCondition
        {
            get { return _AutoFilterCondition; }
            set { _AutoFilterCondition = value; }
        }

        public int Order
        {
            get { return _Order; }
            set { _Order = value; }
        }

        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        public Boolean Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }
        public Boolean BestFit
        {
            get { return _BestFit; }
            set { _BestFit = value; }
        }

        public int SortIndex
        {
            get { return _SortIndex; }
            set { _SortIndex = value; }
        }
        public string Header
        {
            get { return _Header; }
            set { _Header = value; }
        }
        public Boolean EnableMask
        {
            get { return _EnableMask;}
            set { _EnableMask = value;}
        }

        public string Mask
        {
            get { return _Mask;}
            set { _Mask = value;}
        }
        public MaskType MaskKind
        {
            get { return _MaskKind;}
            set { _MaskKind = value;}
        }
        public Boolean MaskUseAsDisplayFormat
        {
            get { return _MaskUseAsDisplayFormat;}
            set { _MaskUseAsDisplayFormat = value;}
        }
        public Boolean ShowSummary
        {
            get { return _ShowSummary;}
            set { _ShowSummary = value;}
        }
        
        public SummaryItemType SummaryItemTyp
        {
            get { return _SummaryItemTyp;}
            set { _SummaryItemTyp = value;}
        }
    }
}
