/*
 * Fills in derived property figures (acres, building area, sale multiples, income, taxes,
 * development costs and expenses) for one list of named fields, reading and writing only the value
 * column picked by ValueFrom. CalculateAllFields copies the caller's list and then runs the
 * Calculate_ methods in a fixed order. Each step reads its inputs through GetValueFromList, keeps
 * intermediate numbers in private properties that later steps read, and writes results back
 * through UpdateValuesToCalculated_Data. Steps that first look up their own field keep a value
 * already present and compute only when it is empty, while the per-SF and per-unit steps overwrite
 * whenever their divisor is positive. Properties are not reset between calls on one instance, and
 * the static tax properties and logger are shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUtilities;
using System.Text.RegularExpressions;
using Parcel = CommonUtilities.ParcelFields;
using Site = CommonUtilities.SiteFields;
using Imprv = CommonUtilities.ImprovFields;
using Sale = CommonUtilities.SaleInfoFields;
using UnitLse = CommonUtilities.UnitLease;
using IncExp = CommonUtilities.IncExp;
using Assess = CommonUtilities.AssessInfo;
using Dev = CommonUtilities.DevelopmentCosts;

namespace BusinessLogicLayer
{
	/// <summary>
	/// An instance holds the figures of its latest run in its properties; CalculateAllFields and
	/// the static ParseLatLonValue are the only public methods.
	/// </summary>
	public sealed class BusinessFormula
	{
		/// <summary>
		/// Working copy built by CreateNewObject; every read and write during a run goes to this
		/// list, not to the caller's items.
		/// </summary>
		private List<DataFieldHeader> calculated_Data = new List<DataFieldHeader>();

		/// <summary>
		/// Chooses the column (DBValue, ExcelValue or UploadableValue) that GetValueFromList reads
		/// and UpdateValuesToCalculated_Data writes, so a run never mixes columns.
		/// </summary>
		private ValueFrom ValueSource { get; set; }

		/// <summary>
		/// Scratch value shared by all steps: GetValueFromList overwrites it on every lookup, so
		/// each step tests it right after its own lookup and before making another one.
		/// </summary>
		private string FetchValue { get; set; }


		private double FAR { get; set; }

		private double Lat { get; set; }

		private double Lng { get; set; }

		/// <summary>
		/// Assigned only when the site LandSF field has a value; FAR, LandToBuildingRatio,
		/// PricePerLandSF and TaxesPerLandSF divide by it and skip their computation while it is
		/// zero.
		/// </summary>
		private double LandSF { get; set; }

		private double LandAcres { get; set; }

		private double UsableLandSF { get; set; }

		private double UsableAcres { get; set; }

		/// <summary>
		/// Sum of the use-specific areas, or the GBA field itself when that sum is zero; every
		/// per-SF step divides by it only when it is above zero.
		/// </summary>
		private double GBA { get; set; }

		private double MultifamilyGBA { get; set; }

		private double OfficeGBA { get; set; }

		private double RetailGBA { get; set; }

		private double IndustrialGBA { get; set; }

		private double OtherGBA { get; set; }

		private double UnspecifiedGBA { get; set; }

		private double MultifamilyRA { get; set; }

		private double LandToBuildingRatio { get; set; }

		/// <summary>
		/// Total of the five unit counts, or the NoOfUnits field when they sum to zero; the
		/// per-unit steps are skipped while it is zero.
		/// </summary>
		private double NoOfUnits { get; set; }

		private double NoOfMultifamilyUnits { get; set; }

		private double NoOfOfficeUnits { get; set; }

		private double NoOfRetailUnits { get; set; }

		private double NoOfIndustrialUnits { get; set; }

		private double NoOfOtherUnits { get; set; }

		private double Price { get; set; }

		private double PricePerAcre { get; set; }

		private double PricePerLandSF { get; set; }

		private double PricePerSF { get; set; }

		private double PricePerUnit { get; set; }

		private double PricePerLandUnit { get; set; }

		private double EGIM { get; set; }

		private double PGIM { get; set; }

		private double NIM { get; set; }

		private double CapRate { get; set; }

		private double AnnualRent { get; set; }

		private double OtherIncome { get; set; }

		private double EGI { get; set; }

		private double EGIPerSF { get; set; }

		private double EGIPerUnit { get; set; }

		private double PGI { get; set; }

		private double PGIPerSF { get; set; }

		private double PGIPerUnit { get; set; }

		private double Occupancy { get; set; }

		private double Vacancy { get; set; }

		private double VacancyCost { get; set; }

		private double VacancyCostPerSF { get; set; }

		private double VacancyCostPerUnit { get; set; }

		private double TotalExpenses { get; set; }

		private double ExpenseRatio { get; set; }

		private double ExpensePerSF { get; set; }

		private double ExpensePerUnit { get; set; }

		private double NOI { get; set; }

		private double NOIPerSF { get; set; }

		private double LandAssessment { get; set; }

		private double ImprovementAssessment { get; set; }

		private double OtherAssessment { get; set; }

		private double TotalAssessment { get; set; }

		private double TaxRate { get; set; }

		/// <summary>
		/// Set by Calculate_TaxesAndTaxRate only when a tax rate or a tax amount is given;
		/// Calculate_TotalExpenses adds it to the expense total.
		/// </summary>
		private double Taxes { get; set; }

		/// <summary>
		/// Static, so this and the three tax properties below hold one value shared by every
		/// instance rather than one per run.
		/// </summary>
		private static double TaxesPerSF { get; set; }

		/// <summary>
		/// An int, so the per-unit tax is kept as a whole number after Convert.ToInt32 rounding.
		/// </summary>
		private static int TaxesPerUnit { get; set; }

		private static int TaxesPerAcre { get; set; }

		private static int TaxesPerLand { get; set; }

		private static double TaxesPerLandSF { get; set; }

		private double ImpliedValue { get; set; }

		private double EqualizationRatio { get; set; }

		private double LandCosts { get; set; }

		private double SiteImprovCosts { get; set; }

		private double OffSiteImprovCosts { get; set; }

		private double BuildingImprovs { get; set; }

		private double FfeCosts { get; set; }

		private double SoftCosts { get; set; }

		private double OtherCosts { get; set; }

		private double ContingencyCosts { get; set; }

		private double UnallocatedCosts { get; set; }

		private double DevelopersFee { get; set; }

		private double TotalCosts { get; set; }

		private double LandCostsPerSF { get; set; }

		private double SiteImprovCostsPerSF { get; set; }

		private double OffSiteImprovCostsPerSF { get; set; }

		private double BuildingImprovsPerSF { get; set; }

		private double FfeCostsPerSF { get; set; }

		private double SoftCostsPerSF { get; set; }

		private double OtherCostsPerSF { get; set; }

		private double ContingencyCostsPerSF { get; set; }

		private double UnallocatedCostsPerSF { get; set; }

		private double DevelopersFeePerSF { get; set; }

		private double TotalCostsPerSF { get; set; }


		private double LandCostPerUnit { get; set; }

		private double SiteImprovCostsPerUnit { get; set; }

		private double OffSiteImprovCostsPerUnit { get; set; }

		private double BuildingImprovsPerUnit { get; set; }

		private double FfeCostsPerUnit { get; set; }

		private double SoftCostsPerUnit { get; set; }

		private double OtherCostsPerUnit { get; set; }

		private double ContingencyCostsPerUnit { get; set; }

		private double UnallocatedCostsPerUnit { get; set; }

		private double DevelopersFeePerUnit { get; set; }

		private double TotalCostsPerUnit { get; set; }

		private double Insurance { get; set; }

		private double TotalUtilities { get; set; }

		private double RepairsAndMaintenance { get; set; }

		private double Cleaning { get; set; }

		private double GroundsAndSecurity { get; set; }

		private double GeneralAndAdministrative { get; set; }

		private double Management { get; set; }

		private double Miscellaneous { get; set; }

		private double OtherExpenses { get; set; }

		private double UnallocatedExpenses { get; set; }

		private double Reserves { get; set; }

		private double UnitCount { get; set; }

		private double UnitSF { get; set; }

		double RentPerMo { get; set; }

		double AnnualRentPerSF { get; set; }

		double RentPerSFPerMo { get; set; }


		/// <summary>
		/// Shared by all instances; exceptions are logged here with context added to Exception.Data
		/// instead of being thrown to the caller.
		/// </summary>
		public static Logger logger = new Logger();
		/// <summary>
		/// Runs every step on a copy of the list and returns the copy. The order matters because
		/// steps read properties set by earlier ones: LandSF and GBA feed the ratios, NoOfUnits
		/// feeds the per-unit figures, AnnualRent feeds PGI, and the tax block runs before
		/// TotalExpenses, which adds Taxes. Any exception stops the remaining steps; it is logged
		/// and the copy is returned with whatever was written before the failure.
		/// </summary>
		public List<DataFieldHeader> CalculateAllFields(List<DataFieldHeader> calculated_Data, ValueFrom valueFromToCalculate)
		{
			try
			{
				// Works on fresh objects so results are not written into the caller's items,
				// although CreateNewObject first strips commas from the caller's numeric
				// UploadableValue strings.
				this.calculated_Data = CreateNewObject(calculated_Data);

				// Must be set before any step, since every lookup and every write switches on it.
				ValueSource = valueFromToCalculate;

				//Parcel
				Calculate_LandAcres();
				Calculate_UsableAcres();
				// GBA must precede FAR, which divides it by the LandSF set by Calculate_LandAcres
				// just above.
				Calculate_GBA();
				Calculate_FAR();
				// Lat and Lng only normalize coordinate text; no later step reads them.
				Calculate_Lat();
				Calculate_Lng();

				//Unit leases
				Calculate_UnitSF();
				// UnitSF and UnitCount are loaded before Calculate_MultiFamilyRA and the rent
				// steps, which multiply or divide by them.
				Calculate_UnitCount();
				Calculate_MultiFamilyRA();

				//Improv Attributes
				Calculate_LandToBuildingRatio();
				// NoOfUnits must be ready before the per-unit sale, income, tax and cost steps
				// below.
				Calculate_NoOfUnits();

				//Sale Information
				Calculate_Price();
				// Price is 0 when missing; each sale ratio below divides by a figure other than
				// Price and skips when that divisor is not positive.
				Calculate_PricePerAcre();
				Calculate_PricePerLandSF();
				Calculate_PricePerSF();
				Calculate_PricePerUnit();

				//Rent/Annual Rent
				Calculate_RentPerMo();
				// RentPerMo must precede both the per-SF monthly rent and AnnualRent.
				Calculate_RentPerSFPerMo();
				Calculate_AnnualRent();

				//Income structure
				Calculate_OtherIncome();
				// OtherIncome and Vacancy are read here so PGI and VacancyCost can use them.
				Calculate_Vacancy();
				// PGI must exist before PGIM and VacancyCost, and VacancyCost before EGI and the
				// vacancy per SF and per unit.
				Calculate_PGI();
				Calculate_PGIPerSF();
				Calculate_PGIPerUnit();
				Calculate_PGIM();
				Calculate_VacancyCost();
				Calculate_VacancyPerSF();
				Calculate_VacancyPerUnit();
				Calculate_EGI();
				Calculate_EGIPerSF();
				Calculate_EGIPerUnit();
				Calculate_EGIM();
				// TotalAssessment precedes the tax block, which multiplies or divides by it, and
				// ImpliedValue, which divides it by the equalization ratio.
				Calculate_TotalAssessment();
				Calculate_TaxesAndTaxRate();
				Calculate_TaxesPerSF();
				Calculate_TaxesPerUnit();
				Calculate_TaxesPerLandSF();
				Calculate_TaxesPerAcre();
				Calculate_TaxesPerLand();
				Calculate_ImpliedValue();

				//Development Cost
				Calculate_TotalCosts();
				// Each per-SF and per-unit cost step below divides a component that
				// Calculate_TotalCosts has just loaded into its property.
				Calculate_LandCostsPerSF();
				Calculate_SiteImprovCostsPerSF();
				Calculate_OffSiteImprovCostsPerSF();
				Calculate_BuildingImprovsPerSF();
				Calculate_FfeCostsPerSF();
				Calculate_SoftCostsPerSF();
				Calculate_OtherCostsPerSF();
				Calculate_ContingencyCostsPerSF();
				Calculate_UnallocatedCostsPerSF();
				Calculate_DevelopersFeePerSF();
				Calculate_TotalCostsPerSF();
				Calculate_LandCostPerUnit();
				Calculate_SiteImprovCostsPerUnit();
				Calculate_OffSiteImprovCostsPerUnit();
				Calculate_BuildingImprovsPerUnit();
				Calculate_FfeCostsPerUnit();
				Calculate_SoftCostsPerUnit();
				Calculate_OtherCostsPerUnit();
				Calculate_ContingencyCostsPerUnit();
				Calculate_UnallocatedCostsPerUnit();
				Calculate_DevelopersFeePerUnit();
				Calculate_TotalCostsPerUnit();

				//Expenses
				Calculate_TotalExpenses();
				// ExpenseRatio divides by EGI, so it relies on the income block having run.
				Calculate_ExpenseRatio();
				Calculate_ExpensePerSF();
				Calculate_ExpensePerUnit();
				// NOI subtracts TotalExpenses, so it follows the expenses block.
				Calculate_NOI();
				Calculate_NOIPerSF();
				// NIM and CapRate need both NOI and Price, so they come last.
				Calculate_NIM();
				Calculate_CapRate();
			}
			catch (Exception ex)
			{
				// The working list and the source column are attached to the exception for the
				// log; the method then falls through and returns the partly updated list instead
				// of rethrowing.
				ex.Data.Add("data", this.calculated_Data);
				ex.Data.Add("valueFrom", valueFromToCalculate);
				logger.Error(ex);
			}
			return this.calculated_Data;
		}

		/// <summary>
		/// For fields typed int or number, a blank UploadableValue becomes null and thousands
		/// separators are removed, so "1,250,000" becomes "1250000"; this edits the caller's
		/// objects before they are copied. It then returns a new list of new DataFieldHeader
		/// objects carrying the listed properties, so later writes change only the copy.
		/// </summary>
		private List<DataFieldHeader> CreateNewObject(List<DataFieldHeader> calculated_Data_Owner)
		{
			foreach (DataFieldHeader dataFieldHeader in calculated_Data_Owner)
			{
				if (dataFieldHeader.FieldType.ToLower() == "int" || dataFieldHeader.FieldType.ToLower() == "number")
				{

					if (string.IsNullOrEmpty(dataFieldHeader.UploadableValue))
					{
						dataFieldHeader.UploadableValue = null;
					}
					else
					{
						dataFieldHeader.UploadableValue = Convert.ToString(dataFieldHeader.UploadableValue).Replace(",", "");
					}
				}
			}
			return calculated_Data_Owner.Select(s => new DataFieldHeader
			{
				DataHeader = s.DataHeader,
				FieldType = s.FieldType,
				DataMapNameExist = s.DataMapNameExist,
				DBValue = s.DBValue,
				ExcelValue = s.ExcelValue,
				FieldAssignState = s.FieldAssignState,
				MapName = s.MapName,
				SelectedToOverwrite = s.SelectedToOverwrite,
				FieldName = s.FieldName,
				FieldColumn = s.FieldColumn,
				DuplicateCheck = s.DuplicateCheck,
				TableName = s.TableName,
				UploadableValue = s.UploadableValue,
				UdfFieldIndex = s.UdfFieldIndex,
				UdfRowIndex = s.UdfRowIndex,
				UdfColumnIndex = s.UdfColumnIndex,
				FieldVisible = s.FieldVisible,
				FieldLength = s.FieldLength
			}).ToList();

		}

		/// <summary>
		/// Turns the longitude text into a decimal number through ParseLatLonValue and writes it
		/// back only when it is non-zero; an empty field is left alone. Text the parser returns
		/// unchanged, or "Error on Value", makes double.Parse throw, which ends the run in
		/// CalculateAllFields.
		/// </summary>
		private void Calculate_Lng()
		{

			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Parcel.Lng.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
			}
			else
			{
				Lng = double.Parse(ParseLatLonValue(FetchValue));
				// Formatting with "#0.######" and parsing back rounds to six decimals, so
				// -73.98765432 becomes -73.987654.
				Lng = double.Parse(Lng.ToString("#0.######"));
				if (Lng != 0)
				{
					UpdateValuesToCalculated_Data(Parcel.Lng.ToString(), Lng.ToString());
				}
			}
		}

		/// <summary>
		/// Same steps as Calculate_Lng, applied to the latitude field.
		/// </summary>
		private void Calculate_Lat()
		{

			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Parcel.Lat.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
			}
			else
			{
				Lat = double.Parse(ParseLatLonValue(FetchValue));
				Lat = double.Parse(Lat.ToString("#0.######"));
				if (Lat != 0)
				{
					UpdateValuesToCalculated_Data(Parcel.Lat.ToString(), Lat.ToString());
				}
			}
		}
		private void Calculate_Price()
		{
			Price = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Sale.Price.ToString().ToLower())));
		}
		/// <summary>
		/// The per-SF and per-unit steps replace their field whenever the divisor is positive,
		/// whatever value the field held; with no divisor they leave both the field and the
		/// property unchanged.
		/// </summary>
		private void Calculate_ExpensePerSF()
		{
			if (GBA > 0)
			{
				ExpensePerSF = TotalExpenses / GBA;
				UpdateValuesToCalculated_Data(IncExp.ExpensePerSF.ToString(), ExpensePerSF.ToString());
			}
		}

		private void Calculate_ExpensePerUnit()
		{
			if (NoOfUnits > 0)
			{
				ExpensePerUnit = TotalExpenses / NoOfUnits;

				UpdateValuesToCalculated_Data(IncExp.ExpensePerUnit.ToString(), ExpensePerUnit.ToString());
			}
		}

		/// <summary>
		/// Share of EGI taken by expenses, rounded to six decimals: 47,500 of expenses against
		/// 190,000 of EGI gives 0.25.
		/// </summary>
		private void Calculate_ExpenseRatio()
		{
			if (EGI > 0)
			{
				ExpenseRatio = TotalExpenses / EGI;
				ExpenseRatio = System.Convert.ToDouble(ExpenseRatio.ToString("#0.######"));
				UpdateValuesToCalculated_Data(IncExp.ExpenseRatio.ToString(), ExpenseRatio.ToString());
			}
		}

		private void Calculate_NOIPerSF()
		{
			if (GBA > 0)
			{
				NOIPerSF = NOI / GBA;
				UpdateValuesToCalculated_Data(IncExp.NOIPerSF.ToString(), NOIPerSF.ToString());
			}
		}

		/// <summary>
		/// A given total is used as it stands. Otherwise the ten expense lines (0 when missing)
		/// plus Taxes from the tax block are summed and written, so 40,000 of lines and 12,500 of
		/// taxes give 52,500; this is why the tax steps run first.
		/// </summary>
		private void Calculate_TotalExpenses()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.TotalExpenses.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				Insurance = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.Insurance.ToString().ToLower())));
				TotalUtilities = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.TotalUtilities.ToString().ToLower())));
				RepairsAndMaintenance = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.RepairsAndMaintenance.ToString().ToLower())));
				Cleaning = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.Cleaning.ToString().ToLower())));
				GroundsAndSecurity = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.GroundsAndSecurity.ToString().ToLower())));
				GeneralAndAdministrative = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.GeneralAndAdministrative.ToString().ToLower())));
				Management = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.Management.ToString().ToLower())));
				Miscellaneous = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.Miscellaneous.ToString().ToLower())));
				OtherExpenses = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.OtherExpenses.ToString().ToLower())));
				Reserves = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.Reserves.ToString().ToLower())));
				TotalExpenses = Insurance + TotalUtilities + RepairsAndMaintenance + Cleaning + GroundsAndSecurity + GeneralAndAdministrative + Management + Miscellaneous + OtherExpenses + Reserves + Taxes;
				UpdateValuesToCalculated_Data(IncExp.TotalExpenses.ToString(), TotalExpenses.ToString());
			}
			else
			{
				TotalExpenses = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// Vacancy loss per unit: 10,000 over 20 units gives 500.
		/// </summary>
		private void Calculate_VacancyPerUnit()
		{

			if (NoOfUnits > 0)
			{
				VacancyCostPerUnit = VacancyCost / NoOfUnits;

				UpdateValuesToCalculated_Data(IncExp.VacancyCostPerUnit.ToString(), VacancyCostPerUnit.ToString());
			}
		}

		private void Calculate_VacancyPerSF()
		{
			if (GBA > 0)
			{
				VacancyCostPerSF = VacancyCost / GBA;
				UpdateValuesToCalculated_Data(IncExp.VacancyCostPerSF.ToString(), VacancyCostPerSF.ToString());
			}
		}

		private void Calculate_EGIPerSF()
		{
			if (GBA > 0)
			{
				EGIPerSF = EGI / GBA;
				UpdateValuesToCalculated_Data(IncExp.EGIPerSF.ToString(), EGIPerSF.ToString());
			}
		}

		private void Calculate_EGIPerUnit()
		{
			if (NoOfUnits > 0)
			{
				EGIPerUnit = EGI / NoOfUnits;

				UpdateValuesToCalculated_Data(IncExp.EGIPerUnit.ToString(), EGIPerUnit.ToString());
			}
		}

		private void Calculate_PGIPerUnit()
		{
			if (NoOfUnits > 0)
			{
				PGIPerUnit = PGI / NoOfUnits;

				UpdateValuesToCalculated_Data(IncExp.PGIPerUnit.ToString(), PGIPerUnit.ToString());
			}
		}

		private void Calculate_PGIPerSF()
		{
			if (GBA > 0)
			{
				PGIPerSF = PGI / GBA;
				UpdateValuesToCalculated_Data(IncExp.PGIPerSF.ToString(), PGIPerSF.ToString());
			}
		}
		/// <summary>
		/// When not given, vacancy loss is PGI × Vacancy, with Vacancy taken as it stands: PGI
		/// 200,000 with Vacancy 0.05 gives 10,000, while a Vacancy of 5 would give 1,000,000.
		/// </summary>
		private void Calculate_VacancyCost()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.VacancyCost.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				VacancyCost = PGI * Vacancy;

				UpdateValuesToCalculated_Data(IncExp.VacancyCost.ToString(), VacancyCost.ToString());
			}
			else
			{
				VacancyCost = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// 0 when missing, which makes the computed VacancyCost 0.
		/// </summary>
		private void Calculate_Vacancy()
		{
			Vacancy = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.Vacancy.ToString().ToLower())));
		}

		/// <summary>
		/// When not given, NOI is EGI minus TotalExpenses, floored at zero: EGI 190,000 and
		/// expenses 200,000 give 0, not -10,000. A zero NOI makes Calculate_NIM skip, while CapRate
		/// still writes 0 when Price is positive.
		/// </summary>
		private void Calculate_NOI()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.NOI.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				NOI = EGI - TotalExpenses;
				if (NOI < 0)
				{
					NOI = 0;
				}
				UpdateValuesToCalculated_Data(IncExp.NOI.ToString(), NOI.ToString());
			}
			else
			{
				NOI = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// When not given, PGI is AnnualRent plus OtherIncome: 180,000 + 20,000 = 200,000. A given
		/// PGI is used as it stands, even if it differs from that sum.
		/// </summary>
		private void Calculate_PGI()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.PGI.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				PGI = AnnualRent + OtherIncome;

				UpdateValuesToCalculated_Data(IncExp.PGI.ToString(), PGI.ToString());
			}
			else
			{
				PGI = System.Convert.ToDouble(FetchValue);
			}
		}

		private void Calculate_OtherIncome()
		{
			OtherIncome = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.OtherIncome.ToString().ToLower())));
		}

		/// <summary>
		/// Also called again by Calculate_MultiFamilyRA before it multiplies the two unit figures.
		/// </summary>
		private void Calculate_UnitCount()
		{
			UnitCount = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == UnitLse.UnitCount.ToString().ToLower())));
		}

		private void Calculate_UnitSF()
		{
			UnitSF = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == UnitLse.UnitSF.ToString().ToLower())));
		}

		/// <summary>
		/// Monthly rent over unit size: 1,500 for 750 SF gives 2. Skipped while UnitSF is zero.
		/// </summary>
		private void Calculate_RentPerSFPerMo()
		{
			if (UnitSF > 0)
			{
				RentPerSFPerMo = RentPerMo / UnitSF;
				UpdateValuesToCalculated_Data(UnitLse.RentPerSFPerMo.ToString(), RentPerSFPerMo.ToString());
			}
		}

		private void Calculate_RentPerMo()
		{
			RentPerMo = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == UnitLse.RentPerMo.ToString().ToLower())));
		}


		/// <summary>
		/// When not given, annual rent is RentPerMo × UnitCount × 12: 1,500 × 10 × 12 = 180,000.
		/// </summary>
		private void Calculate_AnnualRent()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.AnnualRent.ToString().ToLower()));
			if (FetchValue == null || FetchValue == "")
			{
				AnnualRent = (RentPerMo * UnitCount * 12);
				UpdateValuesToCalculated_Data(IncExp.AnnualRent.ToString(), AnnualRent.ToString());
			}
			else
			{
				AnnualRent = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// Total cost per unit: 3,000,000 over 20 units gives 150,000.
		/// </summary>
		private void Calculate_TotalCostsPerUnit()
		{
			if (NoOfUnits > 0)
			{
				TotalCostsPerUnit = TotalCosts / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.TotalCostsPerUnit.ToString(), TotalCostsPerUnit.ToString());
			}
		}

		private void Calculate_DevelopersFeePerUnit()
		{
			if (NoOfUnits > 0)
			{
				DevelopersFeePerUnit = DevelopersFee / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.DevelopersFeePerUnit.ToString(), DevelopersFeePerUnit.ToString());
			}
		}

		private void Calculate_UnallocatedCostsPerUnit()
		{
			if (NoOfUnits > 0)
			{
				UnallocatedCostsPerUnit = UnallocatedCosts / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.UnallocatedCostsPerUnit.ToString(), UnallocatedCostsPerUnit.ToString());
			}
		}

		private void Calculate_ContingencyCostsPerUnit()
		{
			if (NoOfUnits > 0)
			{
				ContingencyCostsPerUnit = ContingencyCosts / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.ContingencyCostsPerUnit.ToString(), ContingencyCostsPerUnit.ToString());
			}
		}

		private void Calculate_OtherCostsPerUnit()
		{
			if (NoOfUnits > 0)
			{
				OtherCostsPerUnit = OtherCosts / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.OtherCostsPerUnit.ToString(), OtherCostsPerUnit.ToString());
			}
		}

		private void Calculate_SoftCostsPerUnit()
		{
			if (NoOfUnits > 0)
			{
				SoftCostsPerUnit = SoftCosts / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.SoftCostsPerUnit.ToString(), SoftCostsPerUnit.ToString());
			}
		}

		private void Calculate_FfeCostsPerUnit()
		{
			if (NoOfUnits > 0)
			{
				FfeCostsPerUnit = FfeCosts / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.FfeCostsPerUnit.ToString(), FfeCostsPerUnit.ToString());
			}
		}

		private void Calculate_BuildingImprovsPerUnit()
		{
			if (NoOfUnits > 0)
			{
				BuildingImprovsPerUnit = BuildingImprovs / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.BuildingImprovsPerUnit.ToString(), BuildingImprovsPerUnit.ToString());
			}
		}

		private void Calculate_OffSiteImprovCostsPerUnit()
		{
			if (NoOfUnits > 0)
			{
				OffSiteImprovCostsPerUnit = OffSiteImprovCosts / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.OffSiteImprovCostsPerUnit.ToString(), OffSiteImprovCostsPerUnit.ToString());
			}
		}

		private void Calculate_SiteImprovCostsPerUnit()
		{
			if (NoOfUnits > 0)
			{
				SiteImprovCostsPerUnit = SiteImprovCosts / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.SiteImprovCostsPerUnit.ToString(), SiteImprovCostsPerUnit.ToString());
			}
		}

		private void Calculate_LandCostPerUnit()
		{
			if (NoOfUnits > 0)
			{
				LandCostPerUnit = LandCosts / NoOfUnits;

				UpdateValuesToCalculated_Data(Dev.LandCostPerUnit.ToString(), LandCostPerUnit.ToString());
			}
		}

		/// <summary>
		/// Total cost per SF: 3,000,000 over 25,000 SF gives 120.
		/// </summary>
		private void Calculate_TotalCostsPerSF()
		{
			if (GBA > 0)
			{
				TotalCostsPerSF = TotalCosts / GBA;
				UpdateValuesToCalculated_Data(Dev.TotalCostsPerSF.ToString(), TotalCostsPerSF.ToString());
			}
		}

		private void Calculate_DevelopersFeePerSF()
		{
			if (GBA > 0)
			{
				DevelopersFeePerSF = DevelopersFee / GBA;
				UpdateValuesToCalculated_Data(Dev.DevelopersFeePerSF.ToString(), DevelopersFeePerSF.ToString());
			}
		}

		private void Calculate_UnallocatedCostsPerSF()
		{
			if (GBA > 0)
			{
				UnallocatedCostsPerSF = UnallocatedCosts / GBA;
				UpdateValuesToCalculated_Data(Dev.UnallocatedCostsPerSF.ToString(), UnallocatedCostsPerSF.ToString());
			}
		}

		private void Calculate_ContingencyCostsPerSF()
		{
			if (GBA > 0)
			{
				ContingencyCostsPerSF = ContingencyCosts / GBA;
				UpdateValuesToCalculated_Data(Dev.ContingencyCostsPerSF.ToString(), ContingencyCostsPerSF.ToString());
			}
		}

		private void Calculate_OtherCostsPerSF()
		{
			if (GBA > 0)
			{
				OtherCostsPerSF = OtherCosts / GBA;
				UpdateValuesToCalculated_Data(Dev.OtherCostsPerSF.ToString(), OtherCostsPerSF.ToString());
			}
		}

		private void Calculate_SoftCostsPerSF()
		{
			if (GBA > 0)
			{
				SoftCostsPerSF = SoftCosts / GBA;
				UpdateValuesToCalculated_Data(Dev.SoftCostsPerSF.ToString(), SoftCostsPerSF.ToString());
			}
		}

		private void Calculate_FfeCostsPerSF()
		{
			if (GBA > 0)
			{
				FfeCostsPerSF = FfeCosts / GBA;
				UpdateValuesToCalculated_Data(Dev.FfeCostsPerSF.ToString(), FfeCostsPerSF.ToString());
			}
		}

		private void Calculate_BuildingImprovsPerSF()
		{
			if (GBA > 0)
			{
				BuildingImprovsPerSF = BuildingImprovs / GBA;
				UpdateValuesToCalculated_Data(Dev.BuildingImprovsPerSF.ToString(), BuildingImprovsPerSF.ToString());
			}
		}

		private void Calculate_OffSiteImprovCostsPerSF()
		{
			if (GBA > 0)
			{
				OffSiteImprovCostsPerSF = OffSiteImprovCosts / GBA;
				UpdateValuesToCalculated_Data(Dev.OffSiteImprovCostsPerSF.ToString(), OffSiteImprovCostsPerSF.ToString());
			}
		}

		private void Calculate_SiteImprovCostsPerSF()
		{
			if (GBA > 0)
			{
				SiteImprovCostsPerSF = SiteImprovCosts / GBA;
				UpdateValuesToCalculated_Data(Dev.SiteImprovCostsPerSF.ToString(), SiteImprovCostsPerSF.ToString());
			}
		}

		private void Calculate_LandCostsPerSF()
		{
			if (GBA > 0)
			{
				LandCostsPerSF = LandCosts / GBA;
				UpdateValuesToCalculated_Data(Dev.LandCostsPerSF.ToString(), LandCostsPerSF.ToString());
			}
		}

		/// <summary>
		/// Loads the ten cost components (0 when missing) into their properties and writes their
		/// sum. It does not look up an existing TotalCosts value first, so that field is always
		/// replaced by the sum.
		/// </summary>
		private void Calculate_TotalCosts()
		{
			LandCosts = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Dev.LandCosts.ToString().ToLower())));
			SiteImprovCosts = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Dev.SiteImprovCosts.ToString().ToLower())));
			OffSiteImprovCosts = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Dev.OffSiteImprovCosts.ToString().ToLower())));
			BuildingImprovs = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Dev.BuildingImprovs.ToString().ToLower())));
			FfeCosts = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Dev.FfeCosts.ToString().ToLower())));
			SoftCosts = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Dev.SoftCosts.ToString().ToLower())));
			OtherCosts = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Dev.OtherCosts.ToString().ToLower())));
			ContingencyCosts = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Dev.ContingencyCosts.ToString().ToLower())));
			UnallocatedCosts = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Dev.UnallocatedCosts.ToString().ToLower())));
			DevelopersFee = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Dev.DevelopersFee.ToString().ToLower())));
			TotalCosts = LandCosts + SiteImprovCosts + OffSiteImprovCosts + BuildingImprovs + FfeCosts + SoftCosts + OtherCosts + ContingencyCosts + UnallocatedCosts + DevelopersFee;
			UpdateValuesToCalculated_Data(Dev.TotalCosts.ToString(), TotalCosts.ToString());
		}

		/// <summary>
		/// A given value is rounded to two decimals in the property and not written back; a
		/// computed one stays unrounded in the property but is written rounded: 12,500 over 25,000
		/// SF gives 0.5.
		/// </summary>
		private void Calculate_TaxesPerSF()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.TaxesSFGBA.ToString().ToLower()));

			if (string.IsNullOrEmpty(FetchValue))
			{
				if (GBA > 0)
				{
					TaxesPerSF = (Taxes / (GBA));

					UpdateValuesToCalculated_Data(Assess.TaxesSFGBA.ToString(), Math.Round(TaxesPerSF, 2).ToString());
				}
			}
			else
			{
				TaxesPerSF = Math.Round(System.Convert.ToDouble(FetchValue), 2);
			}
		}

		/// <summary>
		/// Convert.ToInt32 on a double rounds to the nearest whole number, with halves going to the
		/// even neighbour; an imported value is read as a number first, so "12.5" gives 12.
		/// </summary>
		private void Calculate_TaxesPerUnit()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.TaxesUnit.ToString().ToLower()));

			if (string.IsNullOrEmpty(FetchValue))
			{
				if (NoOfUnits > 0)
				{
					// 12,500 of taxes over 20 units gives 625; over 8 units, 1,562.5 rounds to the
					// even 1,562.
					TaxesPerUnit = System.Convert.ToInt32(Taxes / NoOfUnits);

					UpdateValuesToCalculated_Data(Assess.TaxesUnit.ToString(), TaxesPerUnit.ToString());
				}
			}
			else
			{
				TaxesPerUnit = System.Convert.ToInt32(System.Convert.ToDouble(FetchValue));
			}
		}

		/// <summary>
		/// Uses the LandSF property set by Calculate_LandAcres, so it is skipped when only acres
		/// were given; 12,500 over 87,120 SF gives 0.14 after rounding.
		/// </summary>
		private void Calculate_TaxesPerLandSF()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.TaxesLandSF.ToString().ToLower()));

			if (string.IsNullOrEmpty(FetchValue))
			{
				if (LandSF > 0)
				{
					TaxesPerLandSF = (Taxes / LandSF);

					UpdateValuesToCalculated_Data(Assess.TaxesLandSF.ToString(), Math.Round(TaxesPerLandSF, 2).ToString());
				}
			}
			else
			{
				TaxesPerLandSF = Math.Round(System.Convert.ToDouble(FetchValue), 2);
			}


		}

		/// <summary>
		/// Taxes over LandAcres, rounded to an int: 12,500 over 2 acres gives 6,250. Unlike the
		/// land-SF steps, this one works when only acres were given, since LandAcres is then read
		/// directly.
		/// </summary>
		private void Calculate_TaxesPerAcre()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.TaxesAcre.ToString().ToLower()));

			if (string.IsNullOrEmpty(FetchValue))
			{
				if (LandAcres > 0)
				{
					TaxesPerAcre = System.Convert.ToInt32(Taxes / LandAcres);
					UpdateValuesToCalculated_Data(Assess.TaxesAcre.ToString(), TaxesPerAcre.ToString());
				}
			}
			else
			{
				TaxesPerAcre = System.Convert.ToInt32(System.Convert.ToDouble(FetchValue));
			}
		}

		/// <summary>
		/// The land square footage is read as a whole number straight from the site field, not from
		/// LandSF; text with a decimal point is read as a number first.
		/// </summary>
		private void Calculate_TaxesPerLand()
		{

			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.TaxesLandUnit.ToString().ToLower()));

			if (string.IsNullOrEmpty(FetchValue))
			{
				// Text such as "87120.6" is parsed as a double and rounded to 87121 before the
				// division; a missing field becomes 0 and the step is skipped.
				int landSF = System.Convert.ToInt32(System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Site.LandSF.ToString().ToLower()))));
				if (landSF > 0)
				{
					TaxesPerLand = System.Convert.ToInt32(Taxes / landSF);

					UpdateValuesToCalculated_Data(Assess.TaxesLandUnit.ToString(), TaxesPerLand.ToString());
				}
			}
			else
			{
				TaxesPerLand = System.Convert.ToInt32(System.Convert.ToDouble(FetchValue));
			}
		}
		/// <summary>
		/// When not given, the implied value is TotalAssessment over the equalization ratio:
		/// 500,000 at 0.5 gives 1,000,000. Without a positive ratio nothing is written.
		/// </summary>
		private void Calculate_ImpliedValue()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.ImpliedValue.ToString().ToLower()));
			if (FetchValue == null || FetchValue == "")
			{
				EqualizationRatio = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.EqualizationRatio.ToString().ToLower())));

				if (EqualizationRatio > 0)
				{
					ImpliedValue = TotalAssessment / EqualizationRatio;
					UpdateValuesToCalculated_Data(Assess.ImpliedValue.ToString(), ImpliedValue.ToString());
				}
			}
			else
			{
				ImpliedValue = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// A given tax rate wins: it is rounded to eight decimals, and Taxes becomes
		/// TotalAssessment × rate rounded to a whole number, so 1,000,000 × 0.0125 = 12,500 is
		/// written to the Taxes field. Otherwise a given tax amount sets the rate as Taxes /
		/// TotalAssessment, which is written back. With neither, both properties keep their earlier
		/// values.
		/// </summary>
		private void Calculate_TaxesAndTaxRate()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.TaxRate.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.Taxes.ToString().ToLower()));
				if (FetchValue != null && FetchValue != "")
				{
					Taxes = System.Convert.ToDouble(FetchValue);
					if (TotalAssessment > 0)
					{
						TaxRate = Taxes / TotalAssessment;
					}
					// The rate is rounded to eight decimals and written even when TotalAssessment
					// is zero and the rate was not recomputed.
					TaxRate = System.Convert.ToDouble(TaxRate.ToString("#0.########"));
					UpdateValuesToCalculated_Data(Assess.TaxRate.ToString(), TaxRate.ToString());
				}
			}
			else
			{
				TaxRate = System.Convert.ToDouble(FetchValue);
				TaxRate = System.Convert.ToDouble(TaxRate.ToString("#0.########"));
				// Math.Round with no mode argument rounds halves to the even whole number.
				Taxes = Math.Round((TotalAssessment * TaxRate));
				UpdateValuesToCalculated_Data(Assess.Taxes.ToString(), Taxes.ToString());
			}
		}

		/// <summary>
		/// When not given, the total is the sum of the land, improvement and other assessments
		/// (each 0 when missing), written back.
		/// </summary>
		private void Calculate_TotalAssessment()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.TotalAssessment.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				LandAssessment = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.LandAssessment.ToString().ToLower())));
				ImprovementAssessment = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.ImprovementAssessment.ToString().ToLower())));
				OtherAssessment = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Assess.OtherAssessment.ToString().ToLower())));
				TotalAssessment = LandAssessment + ImprovementAssessment + OtherAssessment;
				UpdateValuesToCalculated_Data(Assess.TotalAssessment.ToString(), TotalAssessment.ToString());
			}
			else
			{
				TotalAssessment = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// When not given, CapRate is NOI over Price: 90,000 over 1,500,000 gives 0.06. Skipped
		/// without a positive Price.
		/// </summary>
		private void Calculate_CapRate()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Sale.CapRate.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				if (Price > 0)
				{
					CapRate = NOI / Price;

					UpdateValuesToCalculated_Data(Sale.CapRate.ToString(), CapRate.ToString());
				}
			}
			else
			{
				CapRate = System.Convert.ToDouble(FetchValue);
			}


		}

		/// <summary>
		/// Price over NOI: 1,500,000 over 90,000 gives about 16.67; skipped when NOI is zero.
		/// </summary>
		private void Calculate_NIM()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Sale.NIM.ToString().ToLower()));
			if (FetchValue == null || FetchValue == "")
			{
				if (NOI > 0)
				{
					NIM = Price / NOI;

					UpdateValuesToCalculated_Data(Sale.NIM.ToString(), NIM.ToString());
				}
			}
			else
			{
				NIM = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// Price over PGI: 1,500,000 over 200,000 gives 7.5. It needs only PGI, so it can run
		/// before VacancyCost.
		/// </summary>
		private void Calculate_PGIM()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Sale.PGIM.ToString().ToLower()));
			if (FetchValue == null || FetchValue == "")
			{
				if (PGI > 0)
				{
					PGIM = Price / PGI;

					UpdateValuesToCalculated_Data(Sale.PGIM.ToString(), PGIM.ToString());
				}
			}
			else
			{
				PGIM = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// PGI minus vacancy loss, floored at zero: 200,000 - 10,000 = 190,000.
		/// </summary>
		private void Calculate_EGI()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == IncExp.EGI.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				EGI = PGI - VacancyCost;
				if (EGI < 0)
				{
					EGI = 0;
				}
				UpdateValuesToCalculated_Data(IncExp.EGI.ToString(), EGI.ToString());
			}
			else
			{
				EGI = System.Convert.ToDouble(FetchValue);
			}

		}

		/// <summary>
		/// Price over EGI, unrounded: 1,500,000 over 190,000 gives about 7.894737.
		/// </summary>
		private void Calculate_EGIM()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Sale.EGIM.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				if (EGI > 0)
				{
					EGIM = Price / EGI;
					UpdateValuesToCalculated_Data(Sale.EGIM.ToString(), EGIM.ToString());
				}
			}
			else
			{
				EGIM = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// Price over NoOfUnits; skipped while NoOfUnits is zero.
		/// </summary>
		private void Calculate_PricePerUnit()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Sale.PricePerUnit.ToString().ToLower()));
			if (FetchValue == null || FetchValue == "")
			{
				if (NoOfUnits > 0)
				{
					PricePerUnit = Price / NoOfUnits;

					UpdateValuesToCalculated_Data(Sale.PricePerUnit.ToString(), PricePerUnit.ToString());
				}
			}
			else
			{
				PricePerUnit = System.Convert.ToDouble(FetchValue);
			}
		}

		private void Calculate_PricePerSF()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Sale.PricePerSF.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				if (GBA > 0)
				{
					PricePerSF = Price / GBA;

					UpdateValuesToCalculated_Data(Sale.PricePerSF.ToString(), PricePerSF.ToString());
				}
			}
			else
			{
				PricePerSF = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// Computed or given, the value is rounded to four decimals and written back: 1,500,000
		/// over 87,120 SF gives 17.2176.
		/// </summary>
		private void Calculate_PricePerLandSF()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Sale.PricePerLandSF.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				if (LandSF > 0)
				{
					PricePerLandSF = Price / LandSF;
					PricePerLandSF = System.Convert.ToDouble(PricePerLandSF.ToString("#0.####"));
					UpdateValuesToCalculated_Data(Sale.PricePerLandSF.ToString(), PricePerLandSF.ToString());
				}
			}
			else
			{
				PricePerLandSF = System.Convert.ToDouble(FetchValue);
				PricePerLandSF = System.Convert.ToDouble(PricePerLandSF.ToString("#0.####"));
				UpdateValuesToCalculated_Data(Sale.PricePerLandSF.ToString(), PricePerLandSF.ToString());
			}
		}

		/// <summary>
		/// The "#####0" format has no decimals, so the price per acre is rounded to a whole number
		/// and written back in both branches: 1,500,000 over 2.35 acres gives 638,298.
		/// </summary>
		private void Calculate_PricePerAcre()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Sale.PricePerAcre.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				if (LandAcres > 0)
				{
					PricePerAcre = Price / LandAcres;
					PricePerAcre = System.Convert.ToDouble(PricePerAcre.ToString("#####0"));
					UpdateValuesToCalculated_Data(Sale.PricePerAcre.ToString(), PricePerAcre.ToString());
				}
			}
			else
			{
				PricePerAcre = System.Convert.ToDouble(FetchValue);
				PricePerAcre = System.Convert.ToDouble(PricePerAcre.ToString("#####0"));
				UpdateValuesToCalculated_Data(Sale.PricePerAcre.ToString(), PricePerAcre.ToString());
			}
		}

		/// <summary>
		/// Sums the five unit counts, so 12 multifamily plus 3 retail gives 15. A positive sum
		/// replaces the NoOfUnits field, while a zero sum falls back to that field's own value.
		/// </summary>
		private void Calculate_NoOfUnits()
		{
			NoOfMultifamilyUnits = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.NoOfMultifamilyUnits.ToString().ToLower())));
			NoOfOfficeUnits = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.NoOfOfficeUnits.ToString().ToLower())));
			NoOfRetailUnits = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.NoOfRetailUnits.ToString().ToLower())));
			NoOfIndustrialUnits = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.NoOfIndustrialUnits.ToString().ToLower())));
			NoOfOtherUnits = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.NoOfOtherUnits.ToString().ToLower())));

			NoOfUnits = NoOfMultifamilyUnits + NoOfOfficeUnits + NoOfRetailUnits + NoOfIndustrialUnits + NoOfOtherUnits;
			if (NoOfUnits > 0)
			{
				UpdateValuesToCalculated_Data(Imprv.NoOfUnits.ToString(), NoOfUnits.ToString());
			}
			else
			{
				NoOfUnits = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.NoOfUnits.ToString().ToLower())));
			}
		}

		/// <summary>
		/// Land area over building area to six decimals: 87,120 over 25,000 gives 3.4848. A given
		/// ratio is also rounded and written back.
		/// </summary>
		private void Calculate_LandToBuildingRatio()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.LandToBuildingRatio.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				if (GBA > 0)
				{
					LandToBuildingRatio = LandSF / GBA;
					LandToBuildingRatio = System.Convert.ToDouble(LandToBuildingRatio.ToString("#0.######"));
					UpdateValuesToCalculated_Data(Imprv.LandToBuildingRatio.ToString(), LandToBuildingRatio.ToString());
				}
			}
			else
			{
				LandToBuildingRatio = System.Convert.ToDouble(FetchValue);
				LandToBuildingRatio = System.Convert.ToDouble(LandToBuildingRatio.ToString("#0.######"));
				UpdateValuesToCalculated_Data(Imprv.LandToBuildingRatio.ToString(), LandToBuildingRatio.ToString());
			}
		}

		/// <summary>
		/// Fills the rentable area only when it is empty and the unit purpose marks multifamily, as
		/// UnitCount × UnitSF: 10 units of 750 SF give 7,500. Any other purpose leaves the field
		/// empty.
		/// </summary>
		private void Calculate_MultiFamilyRA()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.RentableArea.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == UnitLse.UnitPurpose.ToString().ToLower()));
				// FetchValue is reused for the purpose text, which must be "mf" in any case, or
				// "multifamily" in any case once spaces are removed; anything else becomes "" so
				// the test below fails.
				FetchValue = (FetchValue != null && ((FetchValue.ToLower() == "mf") || ((FetchValue).ToLower().Replace(" ", "") == "multifamily"))) ? FetchValue : "";
				if (FetchValue != null && FetchValue != "")
				{
					Calculate_UnitCount();
					Calculate_UnitSF();
					MultifamilyRA = (UnitCount * UnitSF);
					UpdateValuesToCalculated_Data(Imprv.RentableArea.ToString(), MultifamilyRA.ToString());
				}
			}
			else
			{
				MultifamilyRA = System.Convert.ToDouble(FetchValue);
			}
		}

		/// <summary>
		/// GBA over LandSF to five decimals: 25,000 over 87,120 gives 0.28696. A given FAR is also
		/// rounded and written back.
		/// </summary>
		private void Calculate_FAR()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Parcel.FAR.ToString().ToLower()));

			if (FetchValue == null || FetchValue == "")
			{
				if (LandSF > 0)
				{
					FAR = GBA / LandSF;
					FAR = System.Convert.ToDouble(FAR.ToString("#0.#####"));
					UpdateValuesToCalculated_Data(Parcel.FAR.ToString(), FAR.ToString());
				}
			}
			else
			{
				FAR = System.Convert.ToDouble(FetchValue);
				FAR = System.Convert.ToDouble(FAR.ToString("#0.#####"));
				UpdateValuesToCalculated_Data(Parcel.FAR.ToString(), FAR.ToString());
			}
		}

		/// <summary>
		/// Sums the use-specific areas plus UnspecifiedGBA; a positive sum replaces the GBA field,
		/// and a zero sum falls back to the GBA field's own value.
		/// </summary>
		private void Calculate_GBA()
		{
			MultifamilyGBA = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.MultifamilyGBA.ToString().ToLower())));
			OfficeGBA = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.OfficeGBA.ToString().ToLower())));
			RetailGBA = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.RetailGBA.ToString().ToLower())));
			IndustrialGBA = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.IndustrialGBA.ToString().ToLower())));
			OtherGBA = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.OtherGBA.ToString().ToLower())));


			GBA = MultifamilyGBA + OfficeGBA + RetailGBA + IndustrialGBA + OtherGBA + UnspecifiedGBA;

			if (GBA > 0)
			{
				UpdateValuesToCalculated_Data(Imprv.GBA.ToString(), GBA.ToString());
			}
			else
			{
				GBA = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Imprv.GBA.ToString().ToLower())));
			}
		}

		/// <summary>
		/// When usable land SF is given, usable acres are derived from it and written back;
		/// otherwise the usable-acres field is read as it stands. double.Parse throws on
		/// non-numeric text, which ends the run.
		/// </summary>
		private void Calculate_UsableAcres()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Site.UsableLandSF.ToString().ToLower()));
			if (FetchValue == null || FetchValue == "")
			{
				UsableAcres = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Site.UsableAcres.ToString().ToLower())));
			}

			else
			{
				UsableLandSF = double.Parse(FetchValue);
				UsableAcres = UsableLandSF / 43560;
				UsableAcres = System.Convert.ToDouble(UsableAcres.ToString("######0.##"));
				UpdateValuesToCalculated_Data(Site.UsableAcres.ToString(), UsableAcres.ToString());
			}
		}

		/// <summary>
		/// Land SF wins over acres: at 43,560 SF per acre, 87,120 SF gives 2 acres, written to the
		/// Acres field. When only acres are given, LandSF is not assigned here, so the land-SF
		/// ratios are skipped.
		/// </summary>
		private void Calculate_LandAcres()
		{
			FetchValue = GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Site.LandSF.ToString().ToLower()));
			if (FetchValue == null || FetchValue == "")
			{
				LandAcres = System.Convert.ToDouble(GetValueFromList(calculated_Data.Where(s => s.FieldName.ToLower() == Site.Acres.ToString().ToLower())));
			}
			else
			{
				LandSF = double.Parse(FetchValue);
				LandAcres = LandSF / 43560;
				// Rounds to two decimals: 100,000 SF gives 2.29568…, which becomes 2.3.
				LandAcres = System.Convert.ToDouble(LandAcres.ToString("######0.##"));
				UpdateValuesToCalculated_Data(Site.Acres.ToString(), LandAcres.ToString());
			}
		}

		/// <summary>
		/// Returns the chosen column of the first matching field, or null when no field matches or
		/// the value is empty, and also stores the result in FetchValue. Callers pass a
		/// case-insensitive name filter; with duplicate names only the first entry counts.
		/// </summary>
		private string GetValueFromList(IEnumerable<DataFieldHeader> iEnumerableList)
		{
			switch (ValueSource)
			{
				case ValueFrom.DBValue:
					FetchValue = iEnumerableList.Select(s => s.DBValue).FirstOrDefault();
					FetchValue = FetchValue == "" ? null : FetchValue;
					break;
				case ValueFrom.ExcelValue:
					FetchValue = iEnumerableList.Select(s => s.ExcelValue).FirstOrDefault();
					FetchValue = FetchValue == "" ? null : FetchValue;
					break;
				case ValueFrom.UploadValue:
					FetchValue = iEnumerableList.Select(s => s.UploadableValue).FirstOrDefault();
					FetchValue = FetchValue == "" ? null : FetchValue;
					break;
			}
			return FetchValue;
		}

		/// <summary>
		/// Writes to the same column that GetValueFromList reads, so later steps see computed
		/// values. Only the first field whose name matches case-insensitively is changed; if none
		/// matches, the value is dropped without notice.
		/// </summary>
		private void UpdateValuesToCalculated_Data(string fieldName, string fieldValue)
		{

			switch (ValueSource)
			{
				case ValueFrom.DBValue:

					for (int i = 0; i < calculated_Data.Count(); i++)
					{
						if (calculated_Data[i].FieldName.ToLower() == fieldName.ToLower())
						{
							// GetTypedValue formats by the target field's type, so an int field
							// receives a whole number.
							calculated_Data[i].DBValue = GetTypedValue(calculated_Data[i].FieldType, fieldValue);
							break;
						}
					}
					break;
				case ValueFrom.ExcelValue:

					for (int i = 0; i < calculated_Data.Count(); i++)
					{
						if (calculated_Data[i].FieldName.ToLower() == fieldName.ToLower())
						{
							calculated_Data[i].ExcelValue = GetTypedValue(calculated_Data[i].FieldType, fieldValue);
							break;
						}
					}
					break;
				case ValueFrom.UploadValue:

					for (int i = 0; i < calculated_Data.Count(); i++)
					{
						if (calculated_Data[i].FieldName.ToLower() == fieldName.ToLower())
						{
							calculated_Data[i].UploadableValue = GetTypedValue(calculated_Data[i].FieldType, fieldValue);
							break;
						}
					}
					break;
			}
		}
		/// <summary>
		/// For int-typed fields the number is rounded to a whole value, so "2.6" becomes "3";
		/// values for other types pass through unchanged. If the text is not a number, the error is
		/// logged and the original text is returned.
		/// </summary>
		private string GetTypedValue(string dataType, string fieldValue)
		{

			// Returns early only when both the value and the type are empty.
			if (string.IsNullOrEmpty(fieldValue) && string.IsNullOrEmpty(dataType))
				return fieldValue;

			if (dataType.ToLower() == "int")
			{

				try
				{
					// Going through double lets decimal text through, and the "0" format then
					// drops the fraction by rounding.
					fieldValue = Convert.ToDouble(fieldValue).ToString("0");
				}

				catch (Exception ex)
				{
					ex.Data.Add("DataType", dataType);
					ex.Data.Add("FieldValue", fieldValue);
					logger.Error(ex);
				}
			}

			return fieldValue;
		}

		/// <summary>
		/// Degree-minute-second pattern: a signed degree number, a non-digit separator, whole
		/// minutes, another separator, seconds that may hold '.' or ',', at least one closing mark
		/// that is not a digit, '.', ',' or hemisphere letter, then optional upper-case hemisphere
		/// letters. 40°26'46"N matches with N as hemisphere; "40°26'46N" with no mark before N does
		/// not match, and a lower-case letter is absorbed as the closing mark and ignored.
		/// </summary>
		private static Regex parser = new Regex("^(?<deg>[-+0-9]+)[^0-9]+(?<min>[0-9]+)[^0-9]+(?<sec>[0-9.,]+)[^0-9.,ENSW]+(?<pos>[ENSW]*)$");

		/// <summary>
		/// Plain decimal text is returned as formatted by double. Text wrapped in double quotes is
		/// unwrapped, and doubled quotes become single ones. Text the pattern rejects is retried
		/// with degree signs removed, so "40.5°" gives "40.5"; otherwise it is returned unchanged,
		/// and an exception while parsing returns "Error on Value".
		/// </summary>
		public static string ParseLatLonValue(string latLngValue)
		{
			latLngValue = latLngValue.Trim();
			double value;
			if (double.TryParse(latLngValue, out value))
				return value.ToString();

			if (latLngValue.StartsWith("\"") && latLngValue.EndsWith("\""))
				latLngValue = latLngValue.Substring(1, latLngValue.Length - 2).Replace("\"\"", "\"");

			try
			{
				var m = parser.Match(latLngValue);

				if (!m.Success)
				{
					if (double.TryParse(latLngValue.Replace("°", ""), out value))
						return value.ToString();

					return latLngValue;
				}


				double d = double.Parse(m.Groups["deg"].Value);
				double M = double.Parse(m.Groups["min"].Value);
				double s = double.Parse(m.Groups["sec"].Value);

				// For example, 40°26'46" gives 40 + 26/60 + 46/3600 ≈ 40.4461; minutes and seconds
				// add to the size of a negative degree, so -40°26'46" gives -40.4461.
				value = Math.Abs(d) + M / 60.0 + s / 3600.0;
				if (m.Groups["deg"].Value.StartsWith("-"))
					value = -value;

				// The hemisphere letter is optional: the group matches empty without one.
				if (m.Groups["pos"].Length > 0)
					switch (m.Groups["pos"].Value[0])
					{
						// S and W make the value negative, so 33°52'10"S gives -33.8694; combined
						// with a leading minus, the two sign flips cancel.
						case 'S':
						case 'W':
							value = -value;
							break;
					}

			}
			catch (Exception ex)
			{
				ex.Data.Add("LatLngVal", latLngValue);
				logger.Error(ex);
				return "Error on Value";
			}
			return value.ToString();
		}

		/// <summary>
		/// Names the DataFieldHeader column a run reads and writes: ExcelValue, DBValue or
		/// UploadableValue.
		/// </summary>
		public enum ValueFrom
		{
			ExcelValue,
			DBValue,
			UploadValue
		}


	}
}
