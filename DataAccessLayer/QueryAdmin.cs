/*
 * Turns a query identifier, given as a member of one of seven CommonUtilities enum types, into the
 * SQL text that the data layer runs. GetQuery is the only public entry point. It reads the runtime
 * type name of the boxed value and hands the value to one private GetQueryString overload per enum
 * type. Each overload switches on the member and returns a stored-procedure call, a single
 * statement or a multi-statement batch. Row values appear as @-named placeholders that the caller
 * must bind before running the text. The one piece of shared state is the server type captured in
 * a static field, and only the parent-parcel update reads it.
 */
using System;
using CommonUtilities;

namespace DataAccessLayer
{
    /// <summary>
    /// Holds no instance state. Every member is static, so callers use QueryAdmin.GetQuery
    /// directly, and the only value that persists between calls is serverType. The class only
    /// builds text and opens no connection. Binding parameters, running the SQL and any transaction
    /// handling all happen in the caller.
    /// </summary>
    public class QueryAdmin
    {
        /// <summary>
        /// This value is read once, when the type is first initialised, and then kept for the life
        /// of the process. A later change to DataBaseAdmin.CurrentServerType does not change which
        /// SQL dialect the server-dependent cases below produce.
        /// </summary>
        private static DataBaseAdmin.ServerType serverType = DataBaseAdmin.CurrentServerType;
        /// <summary>
        /// The parameter is typed object so that one entry point accepts all seven enum types, and
        /// an enum argument arrives boxed with its runtime type intact. For example, passing
        /// CompsDBTable.UpsertParcel gives the type name CommonUtilities.CompsDBTable, which
        /// matches the fourth branch and returns the Parcel_Upsert call. Passing the member's
        /// underlying number instead, as an int, gives System.Int32, matches nothing and returns an
        /// empty string. Nothing is cached between calls.
        /// </summary>
        public static string GetQuery(object QueryElement)
        {
            string Query = "";
            // QueryElement must not be null, because GetType is called on it before any check.
            // Dispatch compares the runtime type's full name as a string, so only an exact match
            // of one of the enum types below selects a builder.
            string QueryEType = QueryElement.GetType().ToString();

            // Each branch casts the boxed enum back to its own type so that the matching
            // GetQueryString overload is chosen at compile time. A type that matches no branch
            // falls through, and the caller gets an empty string rather than an exception.
            if (typeof(CommonUtilities.DataMap).FullName == QueryEType)
            {
                Query = GetQueryString((CommonUtilities.DataMap)QueryElement);
            }
            else if (typeof(CommonUtilities.DBTableFields).FullName == QueryEType)
            {
                Query = GetQueryString((CommonUtilities.DBTableFields)QueryElement);
            }
            else if (typeof(CommonUtilities.DynamicQueries).FullName == QueryEType)
            {
                Query = GetQueryString((CommonUtilities.DynamicQueries)QueryElement);
            }
            else if (typeof(CommonUtilities.CompsDBTable).FullName == QueryEType)
            {
                Query = GetQueryString((CommonUtilities.CompsDBTable)QueryElement);
            }
            else if (typeof(CommonUtilities.UDFDictionaryQuery).FullName == QueryEType)
            {
                Query = GetQueryString((CommonUtilities.UDFDictionaryQuery)QueryElement);
            }
            else if (typeof(CommonUtilities.UdfText).FullName == QueryEType)
            {
                Query = GetQueryString((CommonUtilities.UdfText)QueryElement);
            }
            else if (typeof(CommonUtilities.N1CommonDB).FullName == QueryEType)
            {
                Query = GetQueryString((CommonUtilities.N1CommonDB)QueryElement);
            }
            // Callers must treat an empty string as "no query known for this element". This covers
            // both an unlisted type and an enum member that the chosen overload does not handle.
            return Query;
        }
        /// <summary>
        /// Only GetUserDetatils produces SQL here. Every other member of N1CommonDB yields an empty
        /// string.
        /// </summary>
        private static string GetQueryString(CommonUtilities.N1CommonDB n1CommonDB)
        {
            string Query = "";
            // The comparison is by value. Any other member falls through to the empty result, and
            // so does a number cast to N1CommonDB that names no member.
            if (n1CommonDB== CommonUtilities.N1CommonDB.GetUserDetatils)
            {
                // The procedure's parameters are bound by name with the := form, with procedure
                // parameter names prefixed by an underscore. Each @Name on the right must
                // therefore exist on the parameter object the caller passes, even when it is only
                // used as a filter.
                Query = @"Call N1User_Get(
                            @_ID:=@ID,
                            @_N1CompanyID:=@N1CompanyID,
                            @_WebUserName:=@WebUserName,
                            @_WebUserPwd:=@WebUserPwd,
                            @_Editor:=@Editor,
                            @_Filter:=@Filter
                        )";
            }
            return Query;
        }
        /// <summary>
        /// Only the UDFText_Get member produces SQL here. Any other UdfText value yields an
        /// empty string.
        /// </summary>
        private static string GetQueryString(CommonUtilities.UdfText udfText)
        {
            string Query = "";
            // The filter reaches the procedure as a bound value in @Filter, not as text appended
            // to the SQL. Whatever filter syntax it carries is therefore interpreted inside
            // UdfText_Get and never by this class.
            if (udfText == CommonUtilities.UdfText.UDFText_Get)
            {
                // These arguments are positional, not named. Their order has to match the
                // procedure's declared parameter order.
                Query = @"Call UdfText_Get (
                            @ID,
                            @ParcelID,
                            @Editor,
                            @Filter
                        )";
            }
            return Query;
        }
        /// <summary>
        /// This overload serves both the user-defined field dictionary save and the lookup by field
        /// name. Members that are not listed return an empty string.
        /// </summary>
        private static string GetQueryString(CommonUtilities.UDFDictionaryQuery UdfDictionary)
        {
            string Query = "";
            // There is no default branch, so a UDFDictionaryQuery member added later returns an
            // empty string until a case is written for it here.
            switch (UdfDictionary)
            {
                // The upsert call passes twelve named values, ID through LastModified. All twelve
                // placeholders have to be bound, even when a brand-new field is being added.
                case CommonUtilities.UDFDictionaryQuery.AddNewField:
                    Query = @"Call UDFDictionary_Upsert(
                                @_ID:=@ID,
                                @_FieldName:=@FieldName,
                                @_FieldColumn:=@FieldColumn,
                                @_FieldIndex:=@FieldIndex,
                                @_FieldType:=@FieldType,
                                @_FieldMin:=@FieldMin,
                                @_FieldMax:=@FieldMax,
                                @_FieldFormat:=@FieldFormat,
                                @_FieldSetMask:=@FieldSetMask,
                                @_FieldDescription:=@FieldDescription,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified
                            )";
                    break;
                case CommonUtilities.UDFDictionaryQuery.GetFieldsbyFieldName:
                    // This lookup matches on FieldName alone. If several dictionary rows share a
                    // name, all of them come back, and the caller decides which to use.
                    Query = "SELECT * FROM udfdictionary WHERE FieldName=@FieldName";
                    break;
            }
            return Query;
        }
        private static string GetQueryString(CommonUtilities.CompsDBTable compsDBTable)
        {
            string Query = "";
            switch (compsDBTable)
            {
                // Passes thirty-two named values. The parcel itself carries no @ParcelID and is
                // addressed through @ID, while the child-table calls below pass both. LandSF,
                // Acres, UsableLandSF and UsableAcres are not among the values. Of the SQL in this
                // class, only UpdateParent_Parcel names those columns in a write.
                case CommonUtilities.CompsDBTable.UpsertParcel:
                    Query = @"Call Parcel_Upsert(
                                @_ID:=@ID,
                                @_Name:=@Name,
                                @_PropertyType:=@PropertyType,
                                @_Market:=@Market,
                                @_PropertyMajorType:=@PropertyMajorType,
                                @_PropertySubType:=@PropertySubType,
                                @_Address:=@Address,
                                @_City:=@City,
                                @_County:=@County,
                                @_State:=@State,
                                @_Zip:=@Zip,
                                @_CountryCode:=@CountryCode,
                                @_Country:=@Country,
                                @_Lat:=@Lat,
                                @_Lng:=@Lng,
                                @_FAR:=@FAR,
                                @_OtherDBRefs:=@OtherDBRefs,
                                @_SupportingFiles:=@SupportingFiles,
                                @_AppraisalFile:=@AppraisalFile,
                                @_ParcelVerificationData:=@ParcelVerificationData,
                                @_ParcelComments:=@ParcelComments,
                                @_TimeStamp:=@TimeStamp,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified,
                                @_CBSA_Id:=@CBSA_Id,
                                @_CBSA_Name:=@CBSA_Name,
                                @_CBSANameCurrent:=@CBSANameCurrent,
                                @_Submarket:=@Submarket,
                                @_AppraisalUsage:=@AppraisalUsage,
                                @_ReadyForUse:=@ReadyForUse,
                                @_IsGroundLease:=@IsGroundLease,
                                @_CreatedBy:=@CreatedBy
                            )";
                    break;
                // Both branches write the same four columns: LandSF, Acres, UsableLandSF and
                // UsableAcres. Before its UPDATE, the MySQL batch also emits four one-value result
                // sets in that order, so a caller that reads results sees the computed totals. In
                // the other branch, child parcels of 10000 and 5000 LandSF set the parent's LandSF
                // to 15000. Child Acres that sum to zero or NULL leave the parent's Acres as it
                // was, because the ELSE writes the column back to itself.
                case CommonUtilities.CompsDBTable.UpdateParent_Parcel:
                    // On MySQL, totals are gathered into session variables first and the parcel
                    // row is updated afterwards. The statements run in order within one batch, so
                    // the connection must allow multiple statements.
                    if (serverType == DataBaseAdmin.ServerType.Mysql)
                    {
                        // A parcel's land area and acreage are taken from the sum over its
                        // subparcel rows when that sum is positive. Otherwise the parcel's own
                        // stored value is kept. For example, subparcels of 20000 and 15000 square
                        // feet give 35000. With no subparcels, or a sum of zero or NULL, the
                        // parcel's current LandSF is written back unchanged.
                        Query = @"SET @_landsf = (
                                    SELECT (
                                        CASE 
                                            WHEN IFNULL((SELECT SUM(LandSF) FROM subparcel WHERE ParcelID = @ParcelID),0) > 0 
                                            THEN (SELECT SUM(LandSF) FROM subparcel WHERE ParcelID = @ParcelID) 
                                            ELSE (SELECT LandSF FROM parcel WHERE id = @ParcelID) 
                                        END
                                    )
                                );

                                SET @_acres = (
                                    SELECT (
                                        CASE 
                                            WHEN IFNULL((SELECT SUM(Acres) FROM subparcel WHERE ParcelID = @ParcelID),0) > 0 
                                            THEN (SELECT SUM(Acres) FROM subparcel WHERE ParcelID = @ParcelID) 
                                            ELSE (SELECT Acres FROM parcel WHERE id = @ParcelID) 
                                        END
                                    )
                                );

                                SET @_usableLandSF = (
                                    SELECT (
                                        CASE 
                                            WHEN IFNULL((SELECT SUM(UsableLandSF) FROM parcel WHERE id=@ParcelID),0) > 0 
                                            THEN (SELECT SUM(UsableLandSF) FROM parcel WHERE ID=@ParcelID) 
                                            ELSE (SELECT UsableLandSF FROM parcel WHERE id = @ParcelID) 
                                        END
                                    )
                                );

                                SET @_UsableAcres = (
                                    SELECT (
                                        CASE 
                                            WHEN IFNULL((SELECT SUM(UsableAcres) FROM parcel WHERE id=@ParcelID),0) > 0 
                                            THEN (SELECT SUM(UsableAcres) FROM parcel WHERE id=@ParcelID) 
                                            ELSE (SELECT UsableAcres FROM parcel WHERE id = @ParcelID) 
                                        END
                                    )
                                );

                                SELECT @_landsf;
                                SELECT @_acres;
                                SELECT @_usableLandSF;
                                SELECT @_UsableAcres;

                                UPDATE parcel SET 
                                    LandSF = @_landsf,
                                    Acres = @_acres,
                                    UsableLandSF = @_usableLandSF,
                                    UsableAcres = @_UsableAcres
                                WHERE id = @ParcelID;";
                                
                    }
                    else
                    {
                        // On other servers the totals come from child parcels linked through
                        // ParentParcelID, not from the subparcel table. The placeholder is
                        // @ParentParcelID rather than @ParcelID, so the caller must supply a
                        // different parameter name depending on the server type.
                        Query = @"UPDATE parcel SET 
	                                LandSF = CASE 
                                        WHEN ISNULL((SELECT sum(LandSF) FROM parcel WHERE ParentParcelID=@ParentParcelID),0) > 0 
                                        THEN (SELECT sum(LandSF) FROM parcel WHERE ParentParcelID=@ParentParcelID) 
                                        ELSE LandSF 
                                    END,
	                                Acres = CASE 
                                        WHEN ISNULL((SELECT SUM(Acres) FROM parcel WHERE ParentParcelID=@ParentParcelID),0)>0 
                                        THEN (SELECT SUM(Acres) FROM parcel WHERE ParentParcelID=@ParentParcelID)
                                        ELSE Acres 
                                    END,
	                                UsableLandSF = CASE 
                                        WHEN ISNULL((SELECT SUM(UsableLandSF) FROM parcel WHERE ParentParcelID=@ParentParcelID),0)>0 
                                        THEN (SELECT SUM(UsableLandSF) FROM parcel WHERE ParentParcelID=@ParentParcelID) 
                                        ELSE UsableLandSF 
                                    END,
	                                UsableAcres = CASE 
                                        WHEN ISNULL((SELECT SUM(UsableAcres) FROM parcel WHERE ParentParcelID=@ParentParcelID),0)>0 
                                        THEN (SELECT SUM(UsableAcres) FROM parcel WHERE ParentParcelID=@ParentParcelID) 
                                        ELSE UsableAcres 
                                        END
	                            WHERE id=@ParentParcelID";
                    }
                    break;
                // Passes twenty named values. Totals and per-unit figures such as TotalAssessment,
                // Taxes and TaxesLandSF are sent as supplied. Nothing in this text derives them
                // from the component amounts, so keeping them consistent falls to the caller.
                case CommonUtilities.CompsDBTable.UpsertAssessInfo:
                    Query = @"Call AssessInfo_Upsert(
                                @_ID:=@ID,
                                @_ParcelID:=@ParcelID,
                                @_TaxID:=@TaxID,
                                @_AssessmentYear:=@AssessmentYear,
                                @_LandAssessment:=@LandAssessment,
                                @_ImprovementAssessment:=@ImprovementAssessment,
                                @_OtherAssessment:=@OtherAssessment,
                                @_TotalAssessment:=@TotalAssessment,
                                @_TaxRate:=@TaxRate,
                                @_Taxes:=@Taxes,
                                @_TaxesSFGBA:=@TaxesSFGBA,
                                @_TaxesUnit:=@TaxesUnit,
                                @_TaxesLandSF:=@TaxesLandSF,
                                @_TaxesAcre:=@TaxesAcre,
                                @_TaxesLandUnit:=@TaxesLandUnit,
                                @_EqualizationRatio:=@EqualizationRatio,
                                @_ImpliedValue:=@ImpliedValue,
                                @_AssessmentComments:=@AssessmentComments,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified
                            )";
                    break;
                // Passes twenty-one named values. The placeholder spellings mix Sf and SF, as in
                // @CommRentPerSfMin beside @CommRentPerSFMax, and ComLeaseType has a single m. The
                // caller's parameter names have to follow these spellings, because whether a name
                // that differs only in letter case still binds depends on the data provider.
                case CommonUtilities.CompsDBTable.UpsertCommLeaseSum:
                    Query = @"Call CommLeaseSum_Upsert(
                                @_ID:=@ID,
                                @_ParcelID:=@ParcelID,
                                @_CommLeaseSurveyDate:=@CommLeaseSurveyDate,
                                @_CommRentPerSfMin:=@CommRentPerSfMin,
                                @_CommRentPerSFMax:=@CommRentPerSFMax,
                                @_RentPerSfPerMoMin:=@RentPerSfPerMoMin,
                                @_RentPerSfPerMoMax:=@RentPerSfPerMoMax,
                                @_ComLeaseType:=@ComLeaseType,
                                @_CommLeaseTerms:=@CommLeaseTerms,
                                @_CommSizeMin:=@CommSizeMin,
                                @_CommSizeMax:=@CommSizeMax,
                                @_Escalations:=@Escalations,
                                @_CommRentConcessions:=@CommRentConcessions,
                                @_Anchors:=@Anchors,
                                @_ConfidentialTF:=@ConfidentialTF,
                                @_OverrideRentDetailTF:=@OverrideRentDetailTF,
                                @_CommSourceNotes:=@CommSourceNotes,
                                @_CommLeaseNotes:=@CommLeaseNotes,
                                @_CommLeaseComments:=@CommLeaseComments,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified
                            )";
                    break;
                // Passes thirty-eight named values: ID and ParcelID, eleven cost amounts from
                // LandCosts to TotalCosts, the same eleven per square foot and per unit, then
                // CostSourceAndComments, Editor and LastModified. The per-unit land figure is
                // spelled @LandCostPerUnit, without the s in @LandCostsPerSF, so a caller that
                // builds names from a pattern has to treat it separately. Nothing here computes
                // the per-SF or per-unit values from the totals.
                case CommonUtilities.CompsDBTable.UpsertDevelopmentCosts:
                    Query = @"Call DevelopmentCosts_Upsert(
                                @_ID:=@ID,
                                @_ParcelID:=@ParcelID,
                                @_LandCosts:=@LandCosts,
                                @_SiteImprovCosts:=@SiteImprovCosts,
                                @_OffSiteImprovCosts:=@OffSiteImprovCosts,
                                @_BuildingImprovs:=@BuildingImprovs,
                                @_FfeCosts:=@FfeCosts,
                                @_SoftCosts:=@SoftCosts,
                                @_OtherCosts:=@OtherCosts,
                                @_ContingencyCosts:=@ContingencyCosts,
                                @_UnallocatedCosts:=@UnallocatedCosts,
                                @_DevelopersFee:=@DevelopersFee,
                                @_TotalCosts:=@TotalCosts,
                                @_LandCostsPerSF:=@LandCostsPerSF,
                                @_SiteImprovCostsPerSF:=@SiteImprovCostsPerSF,
                                @_OffSiteImprovCostsPerSF:=@OffSiteImprovCostsPerSF,
                                @_BuildingImprovsPerSF:=@BuildingImprovsPerSF,
                                @_FfeCostsPerSF:=@FfeCostsPerSF,
                                @_SoftCostsPerSF:=@SoftCostsPerSF,
                                @_OtherCostsPerSF:=@OtherCostsPerSF,
                                @_ContingencyCostsPerSF:=@ContingencyCostsPerSF,
                                @_UnallocatedCostsPerSF:=@UnallocatedCostsPerSF,
                                @_DevelopersFeePerSF:=@DevelopersFeePerSF,
                                @_TotalCostsPerSF:=@TotalCostsPerSF,
                                @_LandCostPerUnit:=@LandCostPerUnit,
                                @_SiteImprovCostsPerUnit:=@SiteImprovCostsPerUnit,
                                @_OffSiteImprovCostsPerUnit:=@OffSiteImprovCostsPerUnit,
                                @_BuildingImprovsPerUnit:=@BuildingImprovsPerUnit,
                                @_FfeCostsPerUnit:=@FfeCostsPerUnit,
                                @_SoftCostsPerUnit:=@SoftCostsPerUnit,
                                @_OtherCostsPerUnit:=@OtherCostsPerUnit,
                                @_ContingencyCostsPerUnit:=@ContingencyCostsPerUnit,
                                @_UnallocatedCostsPerUnit:=@UnallocatedCostsPerUnit,
                                @_DevelopersFeePerUnit:=@DevelopersFeePerUnit,
                                @_TotalCostsPerUnit:=@TotalCostsPerUnit,
                                @_CostSourceAndComments:=@CostSourceAndComments,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified
                            )";
                    break;
                // Besides the income and expense figures, the call carries the flags IsSelectedTF,
                // IsSelectedPT, ActiveStatus, IsDeleted and DeductReserves and the label
                // IncExpName. An edit that changes one figure still sends every flag and label
                // back through this same call, so each must be bound with its current value.
                case CommonUtilities.CompsDBTable.UpsertIncExp:
                    // Like the other upsert calls, each value is passed as @_Name:=@Name. The left
                    // side is a session variable, so only the right side is bound to a parameter.
                    Query = @"Call IncExp_Upsert(
                                @_ID:=@ID,
                                @_ParcelID:=@ParcelID,
                                @_IncExpIndex:=@IncExpIndex,
                                @_YearsOut:=@YearsOut,
                                @_AnnualRent:=@AnnualRent,
                                @_OtherIncome:=@OtherIncome,
                                @_BaseRentAbatement:=@BaseRentAbatement,
                                @_ExpenseReimbursements:=@ExpenseReimbursements,
                                @_NetParkingIncome:=@NetParkingIncome,
                                @_PercentageRent:=@PercentageRent,
                                @_GeneralAndAdministrative2:=@GeneralAndAdministrative2,
                                @_OtherIncomeDesc:=@OtherIncomeDesc,
                                @_EGI:=@EGI,
                                @_EGIPerSF:=@EGIPerSF,
                                @_EGIPerUnit:=@EGIPerUnit,
                                @_PGI:=@PGI,
                                @_PGIPerSF:=@PGIPerSF,
                                @_PGIPerUnit:=@PGIPerUnit,
                                @_Occupancy:=@Occupancy,
                                @_Vacancy:=@Vacancy,
                                @_VacancyCost:=@VacancyCost,
                                @_VacancyCostPerSF:=@VacancyCostPerSF,
                                @_VacancyCostPerUnit:=@VacancyCostPerUnit,
                                @_Insurance:=@Insurance,
                                @_AdvertisingAndMarketing:=@AdvertisingAndMarketing,
                                @_ElectricExpense:=@ElectricExpense,
                                @_WaterExpense:=@WaterExpense,
                                @_SewerExpense:=@SewerExpense,
                                @_GasExpense:=@GasExpense,
                                @_TrashExpense:=@TrashExpense,
                                @_TotalUtilities:=@TotalUtilities,
                                @_BuildingRepairs:=@BuildingRepairs,
                                @_OtherRepairs:=@OtherRepairs,
                                @_RepairsAndMaintenance:=@RepairsAndMaintenance,
                                @_Cleaning:=@Cleaning,
                                @_PaintingAndDecorating:=@PaintingAndDecorating,
                                @_CAM:=@CAM,
                                @_GroundsAndSecurity:=@GroundsAndSecurity,
                                @_GeneralAndAdministrative:=@GeneralAndAdministrative,
                                @_Management:=@Management,
                                @_ManagerLeasingSalaries:=@ManagerLeasingSalaries,
                                @_MaintenanceSalaries:=@MaintenanceSalaries,
                                @_OtherSalaries:=@OtherSalaries,
                                @_PayrollTaxes:=@PayrollTaxes,
                                @_Miscellaneous:=@Miscellaneous,
                                @_NonRevenueUnits:=@NonRevenueUnits,
                                @_OtherExpenses:=@OtherExpenses,
                                @_Reserves:=@Reserves,
                                @_TotalExpenses:=@TotalExpenses,
                                @_ExpenseRatio:=@ExpenseRatio,
                                @_ExpensePerSF:=@ExpensePerSF,
                                @_ExpensePerUnit:=@ExpensePerUnit,
                                @_NOI:=@NOI,
                                @_NOIPerSF:=@NOIPerSF,
                                @_IncExpNotes:=@IncExpNotes,
                                @_IntExpComments:=@IntExpComments,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified,
                                @_IsSelectedTF:=@IsSelectedTF,
                                @_IsSelectedPT:=@IsSelectedPT,
                                @_IncExpName:=@IncExpName,
                                @_SurveyDate:=@SurveyDate,
                                @_TaxExpense:=@TaxExpense,
                                @_ActiveStatus:=@ActiveStatus,
                                @_IsDeleted:=@IsDeleted,
                                @_DeductReserves:=@DeductReserves
                            )";
                    break;
                // A single procedure covers both kinds of lease. It takes the residential columns
                // (Rooms, Bedrooms, Baths, LhtcTF) and the commercial ones (Tenant, Lessor,
                // LeaseTerm, Suite and the rest) together, whereas each raw insert further down
                // fills only one set. Every placeholder must be bound, even for columns that
                // belong to the other kind of row.
                case CommonUtilities.CompsDBTable.UpsertUnitLease:
                    Query = @"Call UnitLease_Upsert(
                                @_ID:=@ID,
                                @_ParcelID:=@ParcelID,
                                @_UnitIndex:=@UnitIndex,
                                @_UnitPurpose:=@UnitPurpose,
                                @_UnitType:=@UnitType,
                                @_UnitCount:=@UnitCount,
                                @_UnitSF:=@UnitSF,
                                @_Rooms:=@Rooms,
                                @_Bedrooms:=@Bedrooms,
                                @_Baths:=@Baths,
                                @_LhtcTF:=@LhtcTF,
                                @_Tenant:=@Tenant,
                                @_Lessor:=@Lessor,
                                @_LeaseDate:=@LeaseDate,
                                @_LeaseTerm:=@LeaseTerm,
                                @_LeaseType:=@LeaseType,
                                @_AnnualRentPerSF:=@AnnualRentPerSF,
                                @_PercentRent:=@PercentRent,
                                @_RentPerMo:=@RentPerMo,
                                @_RentPerSFPerMo:=@RentPerSFPerMo,
                                @_EffSF:=@EffSF,
                                @_EffSFMo:=@EffSFMo,
                                @_Escalations:=@Escalations,
                                @_VerificationSource:=@VerificationSource,
                                @_Floor_Level:=@Floor_Level,
                                @_ExpenseReimbursements:=@ExpenseReimbursements,
                                @_TypeOrUseOfSpace:=@TypeOrUseOfSpace,
                                @_Suite:=@Suite,
                                @_LeaseExpireDate:=@LeaseExpireDate,
                                @_Options:=@Options,
                                @_Concessions:=@Concessions,
                                @_LeaseTenantImprovs:=@LeaseTenantImprovs,
                                @_ExpenseStop:=@ExpenseStop,
                                @_VerificationDate:=@VerificationDate,
                                @_CommLeaseDetailComments:=@CommLeaseDetailComments,
                                @_LeaseComments:=@LeaseComments,
                                @_CL_BaseSF:=@CL_BaseSF,
                                @_CL_BaseSFMo:=@CL_BaseSFMo,
                                @_CL_DataSource:=@CL_DataSource,
                                @_LeaseStartDate:=@LeaseStartDate,
                                @_TenantCAM:=@TenantCAM,
                                @_VacantUnits:=@VacantUnits,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified
                            )";
                    break;
                // Both @FilePath and @Img are sent on every call, so an image row can carry a file
                // path, the image content, or both. This text does not choose between them.
                // FetchDBCompsValues later returns these as ImageFilePath and Image.
                case CommonUtilities.CompsDBTable.UpsertImageWeb:
                    Query = @"Call ImageWeb_Upsert(
                                @_ID:=@ID,
                                @_ParcelID:=@ParcelID,
                                @_ImageIndex:=@ImageIndex,
                                @_Caption:=@Caption,
                                @_FilePath:=@FilePath,
                                @_Img:=@Img,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified
                            )";
                    break;
                // The three user-defined value upserts share one shape of fifteen values: ID,
                // parcel, a per-row index, ten slots numbered 00 through 09, then Editor and
                // LastModified. Only the slot type differs. For example, binding @UDFText03
                // supplies the fourth of the ten text slots in the values passed to the procedure.
                case CommonUtilities.CompsDBTable.UpsertUDFText:
                    Query = @"Call UdfText_Upsert (
                                @_ID:=@ID,
                                @_ParcelID:=@ParcelID,
                                @_UdfTextIndex:=@UdfTextIndex,
                                @_UDFText00:=@UDFText00,
                                @_UDFText01:=@UDFText01,
                                @_UDFText02:=@UDFText02,
                                @_UDFText03:=@UDFText03,
                                @_UDFText04:=@UDFText04,
                                @_UDFText05:=@UDFText05,
                                @_UDFText06:=@UDFText06,
                                @_UDFText07:=@UDFText07,
                                @_UDFText08:=@UDFText08,
                                @_UDFText09:=@UDFText09,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified
                            )";
                    break;
                // Uses the same fifteen-value shape as the text upsert, with the number slots
                // @UDFNumb00 to @UDFNumb09 and the index @UdfNumbIndex.
                case CommonUtilities.CompsDBTable.UpsertUDFNumb:
                    Query = @"Call UdfNumb_Upsert (
                                @_ID:=@ID,
                                @_ParcelID:=@ParcelID,
                                @_UdfNumbIndex:=@UdfNumbIndex,
                                @_UDFNumb00:=@UDFNumb00,
                                @_UDFNumb01:=@UDFNumb01,
                                @_UDFNumb02:=@UDFNumb02,
                                @_UDFNumb03:=@UDFNumb03,
                                @_UDFNumb04:=@UDFNumb04,
                                @_UDFNumb05:=@UDFNumb05,
                                @_UDFNumb06:=@UDFNumb06,
                                @_UDFNumb07:=@UDFNumb07,
                                @_UDFNumb08:=@UDFNumb08,
                                @_UDFNumb09:=@UDFNumb09,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified
                            )";
                    break;
                // Uses the same shape again for date slots, with the index @UdfDateIndex. Each of
                // the three calls needs its own index parameter name rather than a shared one.
                case CommonUtilities.CompsDBTable.UpsertUDFDate:
                    Query = @"Call UdfDate_Upsert (
                                @_ID:=@ID,
                                @_ParcelID:=@ParcelID,
                                @_UdfDateIndex:=@UdfDateIndex,
                                @_UDFDate00:=@UDFDate00,
                                @_UDFDate01:=@UDFDate01,
                                @_UDFDate02:=@UDFDate02,
                                @_UDFDate03:=@UDFDate03,
                                @_UDFDate04:=@UDFDate04,
                                @_UDFDate05:=@UDFDate05,
                                @_UDFDate06:=@UDFDate06,
                                @_UDFDate07:=@UDFDate07,
                                @_UDFDate08:=@UDFDate08,
                                @_UDFDate09:=@UDFDate09,
                                @_Editor:=@Editor,
                                @_LastModified:=@LastModified
                            )";
                    break;
                case CommonUtilities.CompsDBTable.UpsertDynamicMFLeaseData:
                    // This procedure takes a prepared column-and-value payload plus the lease
                    // counts for the parcel. How the payload is parsed is up to the procedure.
                    Query = @"Call ExcelData_Upsert(
                                @_ColumnWithValues:=@ColumnWithValues,
                                @_ParcelID:=@ParcelID,
                                @_MFLeaseCount:=@MFLeaseCount,
                                @_ComLeaseCount:=@ComLeaseCount)";
                    break;
                case CommonUtilities.CompsDBTable.DeleteAllLeaseDetailes:
                    // This removes every unit lease of the parcel, both multifamily and
                    // commercial. Pair it with the insert cases below only when the whole set is
                    // being replaced.
                    Query = "Delete From unitlease Where ParcelID =@ParcelID";
                    break;
                // Each run inserts exactly one row, so loading a parcel's multifamily units means
                // one run per unit. This is a plain INSERT rather than an upsert, so running it
                // twice for the same unit adds a second row unless a table constraint rejects it.
                // The thirteen columns and thirteen placeholders are paired by position, so a new
                // column must go at the same place in both lists.
                case CommonUtilities.CompsDBTable.InsertMFLeaseData:
                    // The multifamily insert fills only the residential unit columns. Every other
                    // unitlease column is left to its database default.
                    Query = @"INSERT INTO unitlease (
                                ParcelID,
                                UnitIndex,
                                UnitPurpose,
                                LeaseComments,
                                UnitCount,
                                UnitSF,
                                Rooms,
                                Bedrooms,
                                Baths,
                                RentPerMo,
                                RentPerSFPerMo,
                                Editor,
                                LastModified
                            )
                            Values(
                                @ParcelID,
                                @UnitIndex,
                                @UnitPurpose,
                                @LeaseComments,
                                @UnitCount,
                                @UnitSF,
                                @Rooms,
                                @Bedrooms,
                                @Baths,
                                @RentPerMo,
                                @RentPerSFPerMo,
                                @Editor,
                                @LastModified
                            )";
                    break;
                // Thirty-three columns are paired by position with thirty-three placeholders, from
                // ParcelID to LastModified. Adding or reordering a column means changing both
                // lists at the same position, or values land in the wrong columns. Like the
                // multifamily insert, each run adds one row and does not upsert.
                case CommonUtilities.CompsDBTable.InsertCommLeaseData:
                    // The commercial insert fills the tenant and lease-term columns instead of
                    // room and bath counts. UnitPurpose is what tells the two kinds of row apart.
                    Query = @"INSERT INTO unitlease (
                                ParcelID,
                                UnitIndex,
                                UnitPurpose,
                                Tenant,
                                Lessor,
                                LeaseDate,
                                LeaseTerm,
                                LeaseType,
                                UnitSF,
                                EffSF,
                                RentPerMo,
                                EffSFMo,
                                Escalations,
                                PercentRent,
                                VerificationSource,
                                Floor_Level,
                                ExpenseReimbursements,
                                TypeOrUseOfSpace,
                                Suite,
                                LeaseExpireDate,
                                Options,
                                Concessions,
                                LeaseTenantImprovs,
                                ExpenseStop,
                                VerificationDate,
                                CommLeaseDetailComments,
                                CL_BaseSF,
                                CL_BaseSFMo,
                                CL_DataSource,
                                LeaseStartDate,
                                TenantCAM,
                                Editor,
                                LastModified
                            )                     
                            Values(
                                @ParcelID,
                                @UnitIndex,
                                @UnitPurpose,
                                @Tenant,
                                @Lessor,
                                @LeaseDate,
                                @LeaseTerm,
                                @LeaseType,
                                @UnitSF,
                                @EffSF,
                                @RentPerMo,
                                @EffSFMo,
                                @Escalations,
                                @PercentRent,
                                @VerificationSource,
                                @Floor_Level,
                                @ExpenseReimbursements,
                                @TypeOrUseOfSpace,
                                @Suite,
                                @LeaseExpireDate,
                                @Options,
                                @Concessions,
                                @LeaseTenantImprovs,
                                @ExpenseStop,
                                @VerificationDate,
                                @CommLeaseDetailComments,
                                @CL_BaseSF,
                                @CL_BaseSFMo,
                                @CL_DataSource,
                                @LeaseStartDate,
                                @TenantCAM,
                                @Editor,
                                @LastModified
                            )";
                    break;
                case CommonUtilities.CompsDBTable.DeleteUnitLeaseByParceIDandUPurpose:
                    // This is narrower than the delete above. It removes only the leases whose
                    // UnitPurpose matches, so one kind of lease can be reloaded without touching
                    // the other.
                    Query = "Delete from unitlease Where ParcelID =@ParcelID and UnitPurpose =@UnitPurpose";
                    break;
            }
            return Query;
        }
        /// <summary>
        /// Only FetchDBCompsValues produces SQL here. The returned text ends with a WHERE clause
        /// and a trailing space, so a caller can append further AND conditions directly.
        /// </summary>
        private static string GetQueryString(CommonUtilities.DynamicQueries dynamicQueries)
        {
            // The one non-literal piece of this text is an enum member name.
            // UnitLease.RentPerSFPerMo.ToString() gives RentPerSFPerMo, so the SELECT list reads
            // unitlease.RentPerSFPerMo, a second copy of the column selected just above it.
            // Renaming that enum member renames the selected column.
            string Query = "";
            // Only parcels with a matching DynamicView row survive the inner join, and the WHERE
            // keeps only rows that carry a parcel ID. The related tables are joined one-to-many
            // with no grouping, so rows multiply. A parcel with three unitlease rows, two imageweb
            // rows and at most one row in each other table returns six rows, each pairing one
            // lease with one image. Callers that want one row per parcel must collapse these
            // themselves.
            if(dynamicQueries == CommonUtilities.DynamicQueries.FetchDBCompsValues)
            {
                // Several columns are repeated under different aliases, such as the improvement ID
                // three times and the image caption three times. This lets consumers that bind by
                // any of those names find a column. Removing an alias can break whichever consumer
                // looks it up.
                Query = @"SELECT 
                                parcel.ID AS P_ID, 
                                parcel.TimeStamp,
                                improv.ID AS ImprovmentID,
                                improv.ID AS ImprovementID,
                                improv.ID AS ImprovID,
                                saleinfo.ID AS saleinfoID, 
                                assessinfo.ID AS AssessInfoID, 
                                commleasesum.ID AS CommleasesumID, 
                                mfleasesum.ID AS MFLeaseSumID, 
                                developmentcosts.ID AS DevelopmentcostsID, 
                                incexp.ID AS IncexpID, 
                                unitlease.ID AS UnitLeaseID, 
                                imageweb.ID AS ImageWebID,
                                incexp.IncExpIndex,
                                incexp.IncExpIndex as [Inc/Exp Index], 
                                incexp.YearsOut,
                                incexp.IncExpNotes,
                                incexp.IncExpNotes as [Inc/Exp Notes], 
                                unitlease.UnitIndex, 
                                unitlease.UnitPurpose, 
                                unitlease.UnitType, 
                                unitlease.UnitCount, 
                                unitlease.UnitSF, 
                                unitlease.Rooms, 
                                unitlease.Bedrooms, 
                                unitlease.Baths, 
                                unitlease.LhtcTF, 
                                unitlease.Tenant, 
                                unitlease.LeaseDate, 
                                unitlease.LeaseTerm, 
                                unitlease.LeaseType, 
                                unitlease.AnnualRentPerSF,
                                unitlease.PercentRent, 
                                unitlease.RentPerMo, 
                                unitlease.RentPerSFPerMo, 
                                unitlease.Escalations,
                                unitlease."+CommonUtilities.UnitLease.RentPerSFPerMo.ToString()+@", 
                                imageweb.ImageIndex, 
                                imageweb.Caption,
                                imageweb.Caption AS [Image Caption],
                                imageweb.Caption AS ImageCaption, 
                                imageweb.FilePath AS ImageFilePath, 
                                imageweb.Img AS Image,
                                dynamicView.*
                            FROM 
                                commleasesum RIGHT OUTER JOIN
                                saleinfo RIGHT OUTER JOIN
                                DynamicView INNER JOIN
                                parcel 
                                    ON DynamicView.ID = parcel.ID 
                                    ON saleinfo.ParcelID = parcel.ID LEFT OUTER JOIN
                                assessinfo 
                                    ON parcel.ID = assessinfo.ParcelID LEFT OUTER JOIN
                                improv 
                                    ON parcel.ID = improv.ParcelID LEFT OUTER JOIN
                                imageweb 
                                    ON parcel.ID = imageweb.ParcelID LEFT OUTER JOIN
                                developmentcosts 
                                    ON parcel.ID = developmentcosts.ParcelID LEFT OUTER JOIN
                                mfleasesum 
                                    ON parcel.ID = mfleasesum.ParcelID 
                                    ON commleasesum.ParcelID = parcel.ID LEFT OUTER JOIN
                                incexp 
                                    ON parcel.ID = incexp.ParcelID LEFT OUTER JOIN
                                unitlease 
                                    ON parcel.ID = unitlease.ParcelID
                            Where parcel.ID IS NOT NULL ";
            }
            return Query;
        }
        /// <summary>
        /// These are field-dictionary and schema lookups. Members that are not listed return an
        /// empty string.
        /// </summary>
        private static string GetQueryString(CommonUtilities.DBTableFields dBTableFields)
        {
            string Query = "";
            switch (dBTableFields)
            {
                case CommonUtilities.DBTableFields.FetchDynamiTableFields:
                    // ID=0 is meant to return no data rows, only the column list of DynamicView.
                    // If a row with ID 0 ever exists, it would also be returned.
                    Query = "SELECT * FROM DynamicView WHERE ID=0";
                    break;
                case CommonUtilities.DBTableFields.FetchSP_Parameters:
                    // This lists the parameters of every routine visible to the connection,
                    // without filtering by schema or routine name. Callers must filter the result
                    // themselves.
                    Query = "Select SPECIFIC_NAME, PARAMETER_NAME, DATA_TYPE from information_schema.parameters";
                    break;
                // The procedure takes no arguments, so nothing needs binding. The shape of the
                // result is whatever DBFieldsDictionary_Get returns.
                case CommonUtilities.DBTableFields.FetchDBTableFields:
                    Query = "Call DBFieldsDictionary_Get";
                    break;
                case CommonUtilities.DBTableFields.FetchDBTableFieldDataType:
                    // The table list is fixed. A table that is not named here never shows up as a
                    // mapping target. Whether the names match in letter case depends on the
                    // server's collation and settings.
                    Query = @"Select distinct 
                                table_name,
                                COLUMN_NAME as table_field,
                                DATA_TYPE as data_type 
                            FROM information_schema.columns 
                            WHERE TABLE_NAME IN(
                                'parcel',
                                'site',
                                'subparcel',
                                'improv',
                                'saleinfo',
                                'AssessInfo',
                                'MFLeaseSum',
                                'CommLeaseSum',
                                'DevelopmentCosts',
                                'IncExp',
                                'UnitLease',
                                'ImageWeb'
                            )";
                    break;
            }
            return Query;
        }
        /// <summary>
        /// These queries read and write the saved import maps. Each map is a set of rows in [data
        /// maps] that share a map name, one row per table field and file header pair.
        /// </summary>
        private static string GetQueryString(CommonUtilities.DataMap DataMap)
        {
            // None of these statements varies with serverType. Unlike UpdateParent_Parcel, the
            // same text is returned whichever server was captured at startup.
            string Query = "";
            switch (DataMap)
            {
                case CommonUtilities.DataMap.FetchAllMapNames:
                    // DISTINCT collapses the many rows of one map into a single name, sorted for
                    // display.
                    Query = @"SELECT distinct  
                                [map name] as map_name
                            FROM [data maps]                          
                            ORDER BY [map name]";
                    break;
                case CommonUtilities.DataMap.DeleteMapByMapName:
                    // Deleting by name removes every field row of that map at once.
                    Query = @"DELETE FROM 
                                [data maps] 
                            WHERE [map name] = @map_name";
                    break;
                case CommonUtilities.DataMap.SaveDataMapFields:
                    // This inserts one field row per call. Saving a whole map means running it
                    // once per mapping, inside the caller's transaction, usually after
                    // DeleteMapByMapName so that an old version is replaced.
                    Query = @"INSERT INTO [data maps] (
                                [map name],
                                [table name],
                                [table field],
                                [data header],
                                duplicate_check
                            ) 
                            values(
                                @map_name,
                                @table_name,
                                @table_field,
                                @data_header,
                                @duplicate_check
                            )";
                    break;
                // The aliases turn the bracketed column names into map_name, table_name,
                // table_field and data_header, the same names SaveDataMapFields uses as
                // placeholders. A fetched row can therefore be saved back under matching parameter
                // names. ifnull turns a NULL duplicate_check into 0, so a row saved with
                // @duplicate_check bound to null reads back as 0.
                case CommonUtilities.DataMap.FectchAllFieldsByMapName:
                    Query = @"SELECT 
                                [map name] AS map_name,
                                [table name] AS table_name,
                                [table field] AS table_field,
                                [data header] AS data_header,
                                ifnull(duplicate_check,0) AS duplicate_check 
                            FROM [data maps] 
                            WHERE [map name] = @map_name";
                    break;
            }
            return Query;
        }
    }
}
