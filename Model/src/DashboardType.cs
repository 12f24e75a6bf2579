using System;

namespace Model
{
    /// <summary>
    /// CapitalMarginRisk is 0, so an unset value reads as it. New members belong at the end so
    /// existing numbers stay the same.
    /// </summary>
    public enum DashboardType
    {
        /// <summary>
        /// Capital Margin
        /// </summary>
        CapitalMarginRisk,
        /// <summary>
        /// MTM Risk
        /// </summary>
        CapitalMTMRisk,
        /// <summary>
        /// Commodity Marketwise
        /// </summary>
        CommodityMarketRisk,
        /// <summary>
        /// Minimum Span
        /// </summary>
        MinimumSpan,
        ManagementDashboard,
        ExchangeTurnover,
        TurnoverDashboard,
        /// <summary>
        /// Margin Fall Dashboard
        /// </summary>
        MarginFall,
        Branch,
        BranchManagerDashBoard,
        Capital,
        CashWithDerivative,
        CashWod,
        ClientReports,
        Commodity,
        CommodityReports,
        DerUnderlyingCategoryWoccm,
        ExposureReports,
        MarginFallReports,
        NetPosition,
        RMUserReports,
        Shortfall,
        Turnover,
    }
}
