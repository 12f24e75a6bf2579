/*
 * Defines report-option records serializable with protobuf-net, list types whose constructors fill
 * them with fixed choices, and a selectable product category row. Each new list holds its full set
 * of choices in a fixed order. The category row passes every assignment through the base class
 * SetValue along with the property name.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// With AllPublic, protobuf-net serializes the public OutputTypeName property rather than the
    /// private backing field.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ReoprtOutputType
    {
        private string bk;
        public string OutputTypeName
        {
            get { return this.bk; }
            set { this.bk = value; }
        }

    }

    public class ReportOutputTypeList : List<ReoprtOutputType>
    {
        /// <summary>
        /// Entries are added in display order, so a new instance always holds these four in this
        /// sequence.
        /// </summary>
        public ReportOutputTypeList()
        {
            this.Add(new ReoprtOutputType { OutputTypeName = "Printer" });
            this.Add(new ReoprtOutputType { OutputTypeName = "File" });
            this.Add(new ReoprtOutputType { OutputTypeName = "DOS Preview" });
            this.Add(new ReoprtOutputType { OutputTypeName = "Window Preview" });
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class OrderBeneficiary
    {
        private string bl;
        public string OrderBy
        {
            get { return this.bl; }
            set { this.bl = value; }
        }

    }

    public class OrderBeneficiaryList : List<OrderBeneficiary>
    {
        /// <summary>
        /// Two ordering choices, with code order first.
        /// </summary>
        public OrderBeneficiaryList()
        {
            this.Add(new OrderBeneficiary { OrderBy = "Code Wise" });
            this.Add(new OrderBeneficiary { OrderBy = "Client Name" });
        }
    }
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ProductCategory : ModelBase<ProductCategory>
    {
        bool _NSelect;
        string _CPRODUCTCODE; string _CPRODUCTCATEGORY;
        /// <summary>
        /// Each name string passed to SetValue matches its property name.
        /// </summary>
        public bool NSelect
        {
            get { return _NSelect; }
            set { this.SetValue(ref _NSelect, value, "NSelect"); }
        }

        public string CPRODUCTCODE
        {
            get { return _CPRODUCTCODE; }
            set { this.SetValue(ref _CPRODUCTCODE, value, "CPRODUCTCODE"); }
        }
       
        public string CPRODUCTCATEGORY
        {
            get { return _CPRODUCTCATEGORY; }
            set { this.SetValue(ref _CPRODUCTCATEGORY, value, "CPRODUCTCATEGORY"); }
        }
    }
}
