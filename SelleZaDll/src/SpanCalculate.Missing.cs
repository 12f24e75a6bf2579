using System;
using System.Collections.Generic;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The members of SpanCalculate that its other pieces and MarginCalculator use and no file
    /// held. The span workers themselves (ProcessSpanPrimary/Secondary/Tertiary, ProcessSpanValue)
    /// are not in the source and cannot be worked out from their callers: they throw
    /// NotSupportedException saying so. (The login and data check, LoginAndDataValidate, is in
    /// ApexClass.Missing.cs, since the ApexClass reports call it too.)
    /// </summary>
    public abstract partial class SpanCalculate : ApexClass
    {
        private const string NotInSource = "SpanCalculate.{0} is not in the source: the product's span engine is only partly there.";

        // Query fragments the span reports add to their SQL; nothing in the source sets them.
        private string filterClause;
        private string optionalClause;
        private string conditionClause;
        private string filterCondition;
        private string extraCondition;
        private string segmentCondition;
        private string branchFilter;
        private string groupFilter;
        private string codeFilter;
        private string clientFilter;
        private string primaryCodeList;
        private string secondaryCodeList;
        private string tertiaryCodeList;
        private string FilterClause;
        private string AdditionalFilter;

        /// <summary>The segments registered at construction and not yet finished or skipped.</summary>
        private readonly List<string> registeredSegments = new List<string>();

        /// <summary>The message the last span run left (empty when it succeeded).</summary>
        internal string GetSpanErrorMessage
        {
            get { return this.SpanErrorMessage; }
        }

        /// <summary>Registers a segment whose span is to be worked out.</summary>
        private void RegisterSource(string segment)
        {
            this.registeredSegments.Add(segment);
        }

        /// <summary>Takes a segment that is not to be worked out off the list.</summary>
        private void SkipSegment(string segment)
        {
            this.registeredSegments.Remove(segment);
        }

        /// <summary>Takes a segment whose tables are filled off the list.</summary>
        private void PrepareTables(string segment)
        {
            this.registeredSegments.Remove(segment);
        }

        /// <summary>Takes a segment whose report is done off the list.</summary>
        private void ReportStatus(string segment)
        {
            this.registeredSegments.Remove(segment);
        }

        private void ProcessSpanPrimary()
        {
            throw new NotSupportedException(string.Format(NotInSource, "ProcessSpanPrimary"));
        }

        private void ProcessSpanSecondary()
        {
            throw new NotSupportedException(string.Format(NotInSource, "ProcessSpanSecondary"));
        }

        private void ProcessSpanTertiary()
        {
            throw new NotSupportedException(string.Format(NotInSource, "ProcessSpanTertiary"));
        }

        private void ProcessSpanValue(string segment)
        {
            throw new NotSupportedException(string.Format(NotInSource, "ProcessSpanValue"));
        }
    }
}
