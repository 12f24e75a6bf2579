/*
 * Carries one statement line as a flat protobuf contract: debit, credit, running and final
 * amounts, plus identifying codes, text and dates. Unlike the filter classes, it does not derive
 * from ModelBase. Setting a property therefore does not go through SetValue and triggers no
 * derived updates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FinancialStatementEntity
    {

      

        
        public string ClientCode { get; set; }

        
        
        /// <summary>
        /// AutoGenerateField = false keeps ClientName out of fields or columns generated
        /// automatically by UI that honours DataAnnotations. The same attribute hides EntryDate,
        /// BankReco and RecoVocher.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string ClientName { get; set; }
        
        [Display(AutoGenerateField = false)]
        public DateTime EntryDate { get; set; }
        
        public string Voucher { get; set; }
        
        public string BankName { get; set; }
        
        public string ChequeName { get; set; }
        
        public string Description { get; set; }
        
        public double DrAmt { get; set; }
        
        public double CrAmt { get; set; }
        
        public double DrRunning { get; set; }
        
        public double CrRunning { get; set; }
        
        public double FinalAmt { get; set; }
        
        public string ExchangeName { get; set; }
        
        public string BookType { get; set; }
        
        public int Settlement { get; set; }
        
        public string SpecialString { get; set; }
        
        public string ModeType { get; set; }
        
        public string BookTypeCode { get; set; }
        
        public DateTime TransactionDate { get; set; }
        
        public int ProductCode { get; set; }
        
        public int DescriptType { get; set; }
        
        [Display(AutoGenerateField = false)]
        public int BankReco { get; set; }
        
        [Display(AutoGenerateField = false)]
        public string RecoVocher { get; set; }
    }
}
