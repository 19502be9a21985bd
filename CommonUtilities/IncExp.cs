/*
 * Lists income and expense fields in order. Income items come first, then EGI and PGI with their
 * per-SF and per-unit forms, vacancy, the expense lines and totals, and NOI. Notes, selection
 * flags, a name and status fields follow.
 */
namespace CommonUtilities
{
    public enum IncExp
    {
        ParcelID,
        IncExpIndex,
        YearsOut,
        AnnualRent,
        OtherIncome,
        BaseRentAbatement,
        ExpenseReimbursements,
        NetParkingIncome,
        PercentageRent,
        /// <summary>
        /// GeneralAndAdministrative2 sits among the income members at 9, apart from
        /// GeneralAndAdministrative at 37; the two are distinct members with distinct values.
        /// </summary>
        GeneralAndAdministrative2,
        OtherIncomeDesc,
        EGI,
        EGIPerSF,
        EGIPerUnit,
        PGI,
        PGIPerSF,
        PGIPerUnit,
        Occupancy,
        Vacancy,
        VacancyCost,
        VacancyCostPerSF,
        VacancyCostPerUnit,
        Insurance,
        AdvertisingAndMarketing,
        ElectricExpense,
        WaterExpense,
        SewerExpense,
        GasExpense,
        TrashExpense,
        TotalUtilities,
        BuildingRepairs,
        OtherRepairs,
        RepairsAndMaintenance,
        Cleaning,
        PaintingAndDecorating,
        CAM,
        GroundsAndSecurity,
        GeneralAndAdministrative,
        Management,
        ManagerLeasingSalaries,
        MaintenanceSalaries,
        OtherSalaries,
        PayrollTaxes,
        Miscellaneous,
        NonRevenueUnits,
        OtherExpenses,
        Reserves,
        TotalExpenses,
        ExpenseRatio,
        ExpensePerSF,
        ExpensePerUnit,
        NOI,
        NOIPerSF,
        IncExpNotes,
        IntExpComments,
        IsSelectedTF,
        IsSelectedPT,
        IncExpName,
        SurveyDate,
        TaxExpense,
        ActiveStatus,
        IsDeleted,
        /// <summary>
        /// DeductReserves comes last, at 62, so a member appended after it shifts no existing
        /// value.
        /// </summary>
        DeductReserves
    }
}
