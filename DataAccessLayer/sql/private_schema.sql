-- Private database of the Excel uploader (the user's comps database), MySQL dialect, for MariaDB.
-- The program finds it through the common database (N1User_Get gives its server, name and login).
-- Load it into that database:  mariadb <database> < private_schema.sql  (setup-db.sh does this).
-- The server must run with lower_case_table_names=1: the code writes the same names in several cases
-- (DynamicView/dynamicView, Parcel/parcel).
-- Re-runnable: tables are created only when missing, so their rows are kept; functions, procedures
-- and views are replaced; the field dictionary only gains the rows it lacks.
--
-- Procedure parameters carry the names the code binds (@ID, @Name, ...): the calls pass them by
-- position, and the data layer builds its argument lists from information_schema.parameters by
-- these names. Inside the bodies, the columns read are qualified with their table, because a
-- parameter hides a column of the same name. Values arrive as text, as the program holds them ("1,250.5",
-- "True", "3/15/2023"); the Value_To* functions turn them into the column types.

-- ---------------------------------------------------------------------------------------------
-- Tables: the comps record (parcel and its child rows), the user fields, and the saved maps.
-- Columns follow the Dapper models (every model property is inserted), the column enums in
-- CommonUtilities, and the columns the SQL in QueryAdmin names.
-- ---------------------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS parcel (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(255) NULL,
    PropertyType VARCHAR(255) NULL,
    Market VARCHAR(255) NULL,
    PropertyMajorType VARCHAR(255) NULL,
    PropertySubType VARCHAR(255) NULL,
    PropertyMajorTypeId INT NULL,
    PropertyTypeId INT NULL,
    PropertySubTypeId INT NULL,
    Address VARCHAR(255) NULL,
    City VARCHAR(255) NULL,
    County VARCHAR(255) NULL,
    State VARCHAR(255) NULL,
    Zip VARCHAR(255) NULL,
    Lat DOUBLE NULL,
    Lng DOUBLE NULL,
    FAR DOUBLE NULL,
    OtherDBRefs VARCHAR(255) NULL,
    SupportingFiles VARCHAR(255) NULL,
    AppraisalFile VARCHAR(255) NULL,
    ParcelVerificationData TEXT NULL,
    ParcelComments TEXT NULL,
    TimeStamp DATETIME NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    IsDeleted TINYINT(1) NULL,
    Archive TINYINT(1) NULL,
    GPoint VARCHAR(255) NULL,
    CBSA_Id VARCHAR(255) NULL,
    CBSA_Name VARCHAR(255) NULL,
    Submarket VARCHAR(255) NULL,
    AppraisalUsage VARCHAR(255) NULL,
    ReadyForUse TINYINT(1) NULL,
    IsGroundLease TINYINT(1) NULL,
    CreatedBy INT NULL,
    GUID VARCHAR(255) NULL,
    CountryCode VARCHAR(255) NULL,
    Country VARCHAR(255) NULL,
    CBSANameCurrent VARCHAR(255) NULL,
    LandSF DOUBLE NULL,
    Acres DOUBLE NULL,
    UsableLandSF DOUBLE NULL,
    UsableAcres DOUBLE NULL,
    ParentParcelID INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS site (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    Access VARCHAR(255) NULL,
    Acres DOUBLE NULL,
    BuildableSF INT NULL,
    Depth VARCHAR(255) NULL,
    EasementAcres DOUBLE NULL,
    EasementLandSF DOUBLE NULL,
    EffectiveWaterFrontage INT NULL,
    EncumbranceOrEasement VARCHAR(255) NULL,
    EnvironmentalIssues VARCHAR(255) NULL,
    ExcessAcres DOUBLE NULL,
    ExcessLandSF DOUBLE NULL,
    FloodZone VARCHAR(255) NULL,
    LandSF DOUBLE NULL,
    LandUnitApprovedOrZoned VARCHAR(255) NULL,
    LandUnitType VARCHAR(255) NULL,
    LandUnits INT NULL,
    RoadFrontage VARCHAR(255) NULL,
    Shape VARCHAR(255) NULL,
    SiteComments TEXT NULL,
    Topography VARCHAR(255) NULL,
    UsableAcres DOUBLE NULL,
    UsableLandSF DOUBLE NULL,
    Utilities VARCHAR(255) NULL,
    `View` VARCHAR(255) NULL,
    WaterFrontage INT NULL,
    ZonedDensity VARCHAR(255) NULL,
    Zoning VARCHAR(255) NULL,
    ZoningType VARCHAR(255) NULL,
    Archived TINYINT(1) NULL,
    IsDeleted TINYINT(1) NULL,
    LastEditor INT NULL,
    LastModified DATETIME NULL,
    CreatedDate DATETIME NULL,
    CreatedBy INT NULL,
    KEY ParcelID (ParcelID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS improv (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    MultifamilyGBA DOUBLE NULL,
    MultifamilyRA DOUBLE NULL,
    OfficeGBA DOUBLE NULL,
    OfficeRA DOUBLE NULL,
    RetailGBA DOUBLE NULL,
    RetailGLA DOUBLE NULL,
    IndustrialGBA DOUBLE NULL,
    IndustrialRA DOUBLE NULL,
    OtherGBA DOUBLE NULL,
    OtherRA DOUBLE NULL,
    GBA DOUBLE NULL,
    RentableArea DOUBLE NULL,
    ResidentialGLA DOUBLE NULL,
    SourceForSfArea VARCHAR(255) NULL,
    PercentOffice DOUBLE NULL,
    LandToBuildingRatio DOUBLE NULL,
    NoOfBuildings INT NULL,
    NoOfStories INT NULL,
    NoOfUnits INT NULL,
    NoOfMultifamilyUnits INT NULL,
    NoOfOfficeUnits INT NULL,
    NoOfRetailUnits INT NULL,
    NoOfIndustrialUnits INT NULL,
    NoOfOtherUnits INT NULL,
    NoOfMultifamilyRooms INT NULL,
    NoOfRooms INT NULL,
    NoOfBeds INT NULL,
    NoOfSeats INT NULL,
    NoOfMultifamilyBedrooms INT NULL,
    NoOfBedrooms INT NULL,
    NoOfBathrooms DOUBLE NULL,
    Construction VARCHAR(255) NULL,
    BuildingClass VARCHAR(255) NULL,
    Quality VARCHAR(255) NULL,
    `Condition` VARCHAR(255) NULL,
    DesignAppeal VARCHAR(255) NULL,
    MultifamilyAmenities VARCHAR(255) NULL,
    DeferredMaintance VARCHAR(255) NULL,
    YearBuilt VARCHAR(255) NULL,
    TenantImprovements VARCHAR(255) NULL,
    Renovations VARCHAR(255) NULL,
    EffectiveAge INT NULL,
    TotalEconomicLife INT NULL,
    RemainingEconomicLife DOUBLE NULL,
    CeilingHeight VARCHAR(255) NULL,
    ColumnSpacing VARCHAR(255) NULL,
    TypicalBayDepth INT NULL,
    RoofType VARCHAR(255) NULL,
    RoofCover VARCHAR(255) NULL,
    Heating VARCHAR(255) NULL,
    Cooling VARCHAR(255) NULL,
    NoOfTruckDoors INT NULL,
    NoOfTruckDoorsWithLevelers INT NULL,
    NoOfElevators INT NULL,
    NoOfEscalators INT NULL,
    Sprinklers VARCHAR(255) NULL,
    BasementSize INT NULL,
    BasementUseAndFinish VARCHAR(255) NULL,
    FireplaceOrWoodstove VARCHAR(255) NULL,
    PorchOrDeck VARCHAR(255) NULL,
    Docks VARCHAR(255) NULL,
    Landscaping VARCHAR(255) NULL,
    AncillaryBuildings VARCHAR(255) NULL,
    Garage VARCHAR(255) NULL,
    ResidentialDesign VARCHAR(255) NULL,
    ResidentialAmenities VARCHAR(255) NULL,
    Parking INT NULL,
    ParkingAdequacy VARCHAR(255) NULL,
    FfandE VARCHAR(255) NULL,
    ImprovmentComments TEXT NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    Features VARCHAR(255) NULL,
    Amenities VARCHAR(255) NULL,
    YearBuiltNumeric INT NULL,
    PercentRetail DOUBLE NULL,
    ParkingRatioGBA DOUBLE NULL,
    ParkingRatioRA DOUBLE NULL,
    ParkingRatioUnit DOUBLE NULL,
    ADR DOUBLE NULL,
    RevPAR DOUBLE NULL,
    LHOccupancy DOUBLE NULL,
    NoOfMFBathrooms DOUBLE NULL,
    UsableArea DOUBLE NULL,
    LoadFactor DOUBLE NULL,
    PerimeterSF DOUBLE NULL,
    ConstructionClassId INT NULL,
    ConstructionClass VARCHAR(255) NULL,
    NoOfSpaces INT NULL,
    PercentOfficeRA DOUBLE NULL,
    ProductSegment VARCHAR(255) NULL,
    ProductSegmentId INT NULL,
    GBAMultiFamilyMeters DOUBLE NULL,
    GBAOfficeMeters DOUBLE NULL,
    GBARetailMeters DOUBLE NULL,
    GBAIndustrialMeters DOUBLE NULL,
    GBAOtherMeters DOUBLE NULL,
    GBATotalMeters DOUBLE NULL,
    RAMultiFamilyMeters DOUBLE NULL,
    RAOfficeMeters DOUBLE NULL,
    RARetailMeters DOUBLE NULL,
    RAIndustrialMeters DOUBLE NULL,
    RAOtherMeters DOUBLE NULL,
    RATotalMeters DOUBLE NULL,
    KEY ParcelID (ParcelID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS saleinfo (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    Grantor VARCHAR(255) NULL,
    Grantee VARCHAR(255) NULL,
    SaleDate DATETIME NULL,
    TransactionType VARCHAR(255) NULL,
    ConditionsOfSale VARCHAR(255) NULL,
    CurrentUse VARCHAR(255) NULL,
    ProposedUse VARCHAR(255) NULL,
    ImprovedTF TINYINT(1) NULL,
    Price INT NULL,
    PricePerAcre DOUBLE NULL,
    PricePerLandSF DOUBLE NULL,
    PricePerSF DOUBLE NULL,
    PricePerUnit DOUBLE NULL,
    PricePerLandUnit DOUBLE NULL,
    EGIM DOUBLE NULL,
    PGIM DOUBLE NULL,
    NIM DOUBLE NULL,
    CapRate DOUBLE NULL,
    Financing VARCHAR(255) NULL,
    PropertyRights VARCHAR(255) NULL,
    DaysOnMarket VARCHAR(255) NULL,
    LegalDescription TEXT NULL,
    AppraisalDate DATETIME NULL,
    AppraisedValue INT NULL,
    SaleSupportingFiles VARCHAR(255) NULL,
    SaleNotes TEXT NULL,
    SaleComments TEXT NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    BookPageOrRefDoc VARCHAR(255) NULL,
    IsHistory TINYINT(1) NULL,
    PricePerRA DOUBLE NULL,
    PricePerUsableLandSF DOUBLE NULL,
    TOSCapRate DOUBLE NULL,
    TOSVacancyRate DOUBLE NULL,
    TOSOccupancyRate DOUBLE NULL,
    TOSNumberOfTenants INT NULL,
    TOSWeightedAverageLeaseTerm DOUBLE NULL,
    TOSPricePerRSF DOUBLE NULL,
    TOSPricePerUseableAcreLand DOUBLE NULL,
    TOSPricePerUseableSFLand DOUBLE NULL,
    DataSource VARCHAR(255) NULL,
    PricePerRoom DOUBLE NULL,
    PricePerBed DOUBLE NULL,
    PriceActual DOUBLE NULL,
    PriceAdjustment DOUBLE NULL,
    PricePerUsableAcre DOUBLE NULL,
    SaleIndex INT NULL,
    ActiveStatus TINYINT(1) NULL,
    Confidential TINYINT(1) NULL,
    IsDeleted TINYINT(1) NULL,
    SI_VerificationDate DATETIME NULL,
    SI_VerificationSource VARCHAR(255) NULL,
    RecordingDate DATETIME NULL,
    TOSEGIM DOUBLE NULL,
    AdjustmentComments TEXT NULL,
    InternalComments TEXT NULL,
    Improv_GBA DOUBLE NULL,
    Improv_RentableArea DOUBLE NULL,
    Improv_NoOfUnits INT NULL,
    Improv_NoOfRooms INT NULL,
    Improv_NoOfBeds INT NULL,
    Site_LandSF DOUBLE NULL,
    Site_Acres DOUBLE NULL,
    Site_LandUnits INT NULL,
    Site_UsableLandSF DOUBLE NULL,
    Site_UsableAcres DOUBLE NULL,
    IncExp_PGI DOUBLE NULL,
    IncExp_NOI DOUBLE NULL,
    IncExp_EGI DOUBLE NULL,
    IsExcel TINYINT(1) NULL,
    KEY ParcelID (ParcelID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS assessinfo (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    TaxID VARCHAR(255) NULL,
    AssessmentYear VARCHAR(255) NULL,
    LandAssessment DOUBLE NULL,
    ImprovementAssessment DOUBLE NULL,
    OtherAssessment DOUBLE NULL,
    TotalAssessment DOUBLE NULL,
    TaxRate DOUBLE NULL,
    Taxes DOUBLE NULL,
    TaxesSFGBA DOUBLE NULL,
    TaxesUnit DOUBLE NULL,
    TaxesLandSF DOUBLE NULL,
    TaxesAcre DOUBLE NULL,
    TaxesLandUnit DOUBLE NULL,
    EqualizationRatio DOUBLE NULL,
    ImpliedValue DOUBLE NULL,
    AssessmentComments TEXT NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    KEY ParcelID (ParcelID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS mfleasesum (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    MFRentConcessions VARCHAR(255) NULL,
    UtilitiesPaidByOwner VARCHAR(255) NULL,
    MFLeaseSurveyDate DATETIME NULL,
    MFRentPerSFMin DOUBLE NULL,
    MFRentPerSFMax DOUBLE NULL,
    MFRentPerSfPerMoMin DOUBLE NULL,
    MFRentPerSfPerMoMax DOUBLE NULL,
    MFRentType VARCHAR(255) NULL,
    MFBRMin INT NULL,
    MFBRMax INT NULL,
    MFSizeSFMin INT NULL,
    MFSizeSFMax INT NULL,
    ProjectStyle VARCHAR(255) NULL,
    ProjectAmenities VARCHAR(255) NULL,
    MFAmenities VARCHAR(255) NULL,
    MFSourceNotes TEXT NULL,
    MFLeaseNotes TEXT NULL,
    MFLeaseComments TEXT NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    VacancyRate DOUBLE NULL,
    AvgMFUnitSize DOUBLE NULL,
    MFSurveyedUnitCountTotal INT NULL,
    MFGarageFeeMonthly DOUBLE NULL,
    MFCarportFeeMonthly DOUBLE NULL,
    MFVacantUnitsCount INT NULL,
    SHCareTypeComments TEXT NULL,
    SHPayorMedicaidPercentage DOUBLE NULL,
    SHPayorMedicarePercentage DOUBLE NULL,
    SHPayorPrivatePayPercentage DOUBLE NULL,
    SHPayorVAPercentage DOUBLE NULL,
    SHPayorOtherPercentage DOUBLE NULL,
    SHALUnitCount INT NULL,
    SHALOccupancyPercentage DOUBLE NULL,
    SHALEntryFee DOUBLE NULL,
    SHALCommunityFee DOUBLE NULL,
    SHALSecondPersonFeeMonthly DOUBLE NULL,
    SHILUnitCount INT NULL,
    SHILOccupancyPercentage DOUBLE NULL,
    SHILEntryFee DOUBLE NULL,
    SHILCommunityFee DOUBLE NULL,
    SHILSecondPersonFeeMonthly DOUBLE NULL,
    SHSNUnitCount INT NULL,
    SHSNOccupancyPercentage DOUBLE NULL,
    SHSNEntryFee DOUBLE NULL,
    SHSNCommunityFee DOUBLE NULL,
    SHSNSecondPersonFeeMonthly DOUBLE NULL,
    SHMCUnitCount INT NULL,
    SHMCOccupancyPercentage DOUBLE NULL,
    SHMCEntryFee DOUBLE NULL,
    SHMCCommunityFee DOUBLE NULL,
    SHMCSecondPersonFeeMonthly DOUBLE NULL,
    SHOtherUnitCount INT NULL,
    SHOtherOccupancyPercentage DOUBLE NULL,
    SHOtherEntryFee DOUBLE NULL,
    SHOtherCommunityFee DOUBLE NULL,
    SHOtherSecondPersonFeeMonthly DOUBLE NULL,
    StorageFee DOUBLE NULL,
    InstanceName VARCHAR(255) NULL,
    RentRollYear INT NULL,
    ActiveStatus TINYINT(1) NULL,
    isDeleted TINYINT(1) NULL,
    MFTotalAnnualRent INT NULL,
    MFTotalRentPerMonth INT NULL,
    MFWeightedAvgRentPerSFPerMo DOUBLE NULL,
    MFWeightedAvgRentPerUnit DOUBLE NULL,
    MFWeightedAvgRentPerSFPerYear DOUBLE NULL,
    KEY ParcelID (ParcelID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS commleasesum (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    CommLeaseSurveyDate DATETIME NULL,
    CommRentPerSfMin DOUBLE NULL,
    CommRentPerSFMax DOUBLE NULL,
    RentPerSfPerMoMin DOUBLE NULL,
    RentPerSfPerMoMax DOUBLE NULL,
    ComLeaseType VARCHAR(255) NULL,
    CommLeaseTerms VARCHAR(255) NULL,
    CommSizeMin DOUBLE NULL,
    CommSizeMax DOUBLE NULL,
    Escalations VARCHAR(255) NULL,
    CommRentConcessions VARCHAR(255) NULL,
    Anchors VARCHAR(255) NULL,
    ConfidentialTF TINYINT(1) NULL,
    OverrideRentDetailTF TINYINT(1) NULL,
    CommSourceNotes TEXT NULL,
    CommLeaseNotes TEXT NULL,
    CommLeaseComments TEXT NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    KEY ParcelID (ParcelID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS developmentcosts (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    LandCosts DOUBLE NULL,
    SiteImprovCosts DOUBLE NULL,
    OffSiteImprovCosts DOUBLE NULL,
    BuildingImprovs DOUBLE NULL,
    FfeCosts DOUBLE NULL,
    SoftCosts DOUBLE NULL,
    OtherCosts DOUBLE NULL,
    ContingencyCosts DOUBLE NULL,
    UnallocatedCosts DOUBLE NULL,
    DevelopersFee DOUBLE NULL,
    TotalCosts DOUBLE NULL,
    LandCostsPerSF DOUBLE NULL,
    SiteImprovCostsPerSF DOUBLE NULL,
    OffSiteImprovCostsPerSF DOUBLE NULL,
    BuildingImprovsPerSF DOUBLE NULL,
    FfeCostsPerSF DOUBLE NULL,
    SoftCostsPerSF DOUBLE NULL,
    OtherCostsPerSF DOUBLE NULL,
    ContingencyCostsPerSF DOUBLE NULL,
    UnallocatedCostsPerSF DOUBLE NULL,
    DevelopersFeePerSF DOUBLE NULL,
    TotalCostsPerSF DOUBLE NULL,
    LandCostPerUnit DOUBLE NULL,
    SiteImprovCostsPerUnit DOUBLE NULL,
    OffSiteImprovCostsPerUnit DOUBLE NULL,
    BuildingImprovsPerUnit DOUBLE NULL,
    FfeCostsPerUnit DOUBLE NULL,
    SoftCostsPerUnit DOUBLE NULL,
    OtherCostsPerUnit DOUBLE NULL,
    ContingencyCostsPerUnit DOUBLE NULL,
    UnallocatedCostsPerUnit DOUBLE NULL,
    DevelopersFeePerUnit DOUBLE NULL,
    TotalCostsPerUnit DOUBLE NULL,
    CostSourceAndComments TEXT NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    KEY ParcelID (ParcelID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS incexp (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    IncExpIndex INT NULL,
    YearsOut INT NULL,
    AnnualRent DOUBLE NULL,
    OtherIncome DOUBLE NULL,
    BaseRentAbatement DOUBLE NULL,
    ExpenseReimbursements DOUBLE NULL,
    NetParkingIncome DOUBLE NULL,
    PercentageRent DOUBLE NULL,
    GeneralAndAdministrative2 DOUBLE NULL,
    OtherIncomeDesc VARCHAR(255) NULL,
    EGI DOUBLE NULL,
    EGIPerSF DOUBLE NULL,
    EGIPerUnit DOUBLE NULL,
    PGI DOUBLE NULL,
    PGIPerSF DOUBLE NULL,
    PGIPerUnit DOUBLE NULL,
    Occupancy DOUBLE NULL,
    Vacancy DOUBLE NULL,
    VacancyCost DOUBLE NULL,
    VacancyCostPerSF DOUBLE NULL,
    VacancyCostPerUnit DOUBLE NULL,
    Insurance DOUBLE NULL,
    AdvertisingAndMarketing DOUBLE NULL,
    ElectricExpense DOUBLE NULL,
    WaterExpense DOUBLE NULL,
    SewerExpense DOUBLE NULL,
    GasExpense DOUBLE NULL,
    TrashExpense DOUBLE NULL,
    TotalUtilities DOUBLE NULL,
    BuildingRepairs DOUBLE NULL,
    OtherRepairs DOUBLE NULL,
    RepairsAndMaintenance DOUBLE NULL,
    Cleaning DOUBLE NULL,
    PaintingAndDecorating DOUBLE NULL,
    CAM DOUBLE NULL,
    GroundsAndSecurity DOUBLE NULL,
    GeneralAndAdministrative DOUBLE NULL,
    Management DOUBLE NULL,
    ManagerLeasingSalaries DOUBLE NULL,
    MaintenanceSalaries DOUBLE NULL,
    OtherSalaries DOUBLE NULL,
    PayrollTaxes DOUBLE NULL,
    Miscellaneous DOUBLE NULL,
    NonRevenueUnits DOUBLE NULL,
    OtherExpenses DOUBLE NULL,
    Reserves DOUBLE NULL,
    TotalExpenses DOUBLE NULL,
    ExpenseRatio DOUBLE NULL,
    ExpensePerSF DOUBLE NULL,
    ExpensePerUnit DOUBLE NULL,
    NOI DOUBLE NULL,
    NOIPerSF DOUBLE NULL,
    IncExpNotes TEXT NULL,
    IntExpComments TEXT NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    IsSelectedTF TINYINT(1) NULL,
    IsSelectedPT TINYINT(1) NULL,
    IncExpName VARCHAR(255) NULL,
    SurveyDate DATETIME NULL,
    TaxExpense DOUBLE NULL,
    ActiveStatus TINYINT(1) NULL,
    IsDeleted TINYINT(1) NULL,
    DeductReserves TINYINT(1) NULL,
    KEY ParcelID (ParcelID, IncExpIndex)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS unitlease (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    UnitIndex INT NULL,
    UnitPurpose VARCHAR(255) NULL,
    UnitType VARCHAR(255) NULL,
    UnitCount INT NULL,
    UnitSF DOUBLE NULL,
    Rooms DOUBLE NULL,
    Bedrooms INT NULL,
    Baths DOUBLE NULL,
    LhtcTF TINYINT(1) NULL,
    Tenant VARCHAR(255) NULL,
    LeaseDate DATETIME NULL,
    LeaseTerm VARCHAR(255) NULL,
    LeaseType VARCHAR(255) NULL,
    AnnualRentPerSF DOUBLE NULL,
    PercentRent DOUBLE NULL,
    RentPerMo DOUBLE NULL,
    RentPerSFPerMo DOUBLE NULL,
    Escalations VARCHAR(255) NULL,
    LeaseComments TEXT NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    Lessor VARCHAR(255) NULL,
    Suite VARCHAR(255) NULL,
    EffSFMo DOUBLE NULL,
    EffSF DOUBLE NULL,
    Options VARCHAR(255) NULL,
    ExpenseStop VARCHAR(255) NULL,
    VerificationDate DATETIME NULL,
    VerificationSource VARCHAR(255) NULL,
    CommLeaseDetailComments TEXT NULL,
    TypeOrUseOfSpace VARCHAR(255) NULL,
    CL_BaseSF DOUBLE NULL,
    CL_BaseSFMo DOUBLE NULL,
    LeaseExpireDate DATETIME NULL,
    Concessions VARCHAR(255) NULL,
    LeaseTenantImprovs VARCHAR(255) NULL,
    CommLeaseTerms VARCHAR(255) NULL,
    BaseSFMo DOUBLE NULL,
    CommLeaseSurveyDate DATETIME NULL,
    Floor_Level VARCHAR(255) NULL,
    IsHistory TINYINT(1) NULL,
    ExpenseReimbursements VARCHAR(255) NULL,
    CL_DataSource VARCHAR(255) NULL,
    LeaseStartDate DATETIME NULL,
    TenantCAM INT NULL,
    VacantUnits INT NULL,
    MFLeaseSumID INT NULL,
    MF_MarketRentMo DOUBLE NULL,
    MF_MarketRentSF DOUBLE NULL,
    DailyRatePerUnit DOUBLE NULL,
    Beds INT NULL,
    SizeM2 DOUBLE NULL,
    RentPerM2 DOUBLE NULL,
    Floor VARCHAR(255) NULL,
    KEY ParcelID (ParcelID, UnitPurpose, UnitIndex)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS imageweb (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    ImageIndex INT NULL,
    Caption VARCHAR(255) NULL,
    FilePath VARCHAR(1000) NULL,
    Img LONGBLOB NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    KEY ParcelID (ParcelID, ImageIndex)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS subparcel (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    LandSF DOUBLE NULL,
    Acres DOUBLE NULL,
    UsableLandSF DOUBLE NULL,
    UsableAcres DOUBLE NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    KEY ParcelID (ParcelID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS udftext (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    UdfTextIndex INT NULL,
    UDFText00 VARCHAR(255) NULL,
    UDFText01 VARCHAR(255) NULL,
    UDFText02 VARCHAR(255) NULL,
    UDFText03 VARCHAR(255) NULL,
    UDFText04 VARCHAR(255) NULL,
    UDFText05 VARCHAR(255) NULL,
    UDFText06 VARCHAR(255) NULL,
    UDFText07 VARCHAR(255) NULL,
    UDFText08 VARCHAR(255) NULL,
    UDFText09 VARCHAR(255) NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    UNIQUE KEY ParcelID (ParcelID, UdfTextIndex)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS udfnumb (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    UdfNumbIndex INT NULL,
    UDFNumb00 DOUBLE NULL,
    UDFNumb01 DOUBLE NULL,
    UDFNumb02 DOUBLE NULL,
    UDFNumb03 DOUBLE NULL,
    UDFNumb04 DOUBLE NULL,
    UDFNumb05 DOUBLE NULL,
    UDFNumb06 DOUBLE NULL,
    UDFNumb07 DOUBLE NULL,
    UDFNumb08 DOUBLE NULL,
    UDFNumb09 DOUBLE NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    UNIQUE KEY ParcelID (ParcelID, UdfNumbIndex)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS udfdate (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ParcelID INT NULL,
    UdfDateIndex INT NULL,
    UDFDate00 DATETIME NULL,
    UDFDate01 DATETIME NULL,
    UDFDate02 DATETIME NULL,
    UDFDate03 DATETIME NULL,
    UDFDate04 DATETIME NULL,
    UDFDate05 DATETIME NULL,
    UDFDate06 DATETIME NULL,
    UDFDate07 DATETIME NULL,
    UDFDate08 DATETIME NULL,
    UDFDate09 DATETIME NULL,
    Editor INT NULL,
    LastModified DATETIME NULL,
    UNIQUE KEY ParcelID (ParcelID, UdfDateIndex)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- User fields added with Add Field. FieldIndex numbers the fields of one value table (udftext for
-- text, udfnumb for numbers and yes/no, udfdate for dates) from 1: field k is kept in the parcel's
-- row (k - 1) div 10 + 1 of that table, column (k - 1) mod 10; e.g. text field 12 is UDFText01 of
-- row 2.
CREATE TABLE IF NOT EXISTS udfdictionary (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    FieldName VARCHAR(255) NULL,
    FieldColumn VARCHAR(255) NULL,
    FieldIndex INT NULL,
    FieldType VARCHAR(50) NULL,
    FieldMin VARCHAR(64) NULL,
    FieldMax VARCHAR(64) NULL,
    FieldFormat VARCHAR(100) NULL,
    FieldSetMask VARCHAR(20) NULL,
    FieldDescription TEXT NULL,
    Editor INT NULL,
    LastModified DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Saved maps: one row per mapped field, the rows of one map sharing its name.
CREATE TABLE IF NOT EXISTS `data maps` (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    `map name` VARCHAR(255) NULL,
    `table name` VARCHAR(100) NULL,
    `table field` VARCHAR(255) NULL,
    `data header` VARCHAR(255) NULL,
    duplicate_check TINYINT(1) NULL,
    KEY `map name` (`map name`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The fields of the comps tables a map can target (the user fields come from udfdictionary):
-- FieldName is the column, FieldColumn the name shown and the DynamicView column, FieldType the
-- column type. Filled at the end of this script from the tables themselves.
CREATE TABLE IF NOT EXISTS dbfieldsdictionary (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    table_name VARCHAR(64) NOT NULL,
    FieldName VARCHAR(64) NOT NULL,
    FieldColumn VARCHAR(255) NOT NULL,
    FieldType VARCHAR(64) NOT NULL,
    field_visible TINYINT(1) NOT NULL DEFAULT 1,
    DisplayFormat VARCHAR(100) NOT NULL DEFAULT '',
    Data_Length INT NOT NULL DEFAULT 0,
    SortOrder INT NOT NULL DEFAULT 0,
    UNIQUE KEY table_field (table_name, FieldName)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Functions
-- ---------------------------------------------------------------------------------------------

DROP FUNCTION IF EXISTS Value_ToNumber;
DROP FUNCTION IF EXISTS Value_ToBool;
DROP FUNCTION IF EXISTS Value_ToDate;
DROP FUNCTION IF EXISTS Udf_TableName;
DELIMITER //
-- A number as the program writes it ("1250.5", "1,250.5"); empty gives NULL.
CREATE FUNCTION Value_ToNumber(v VARCHAR(64)) RETURNS DOUBLE DETERMINISTIC
BEGIN
    DECLARE s VARCHAR(64) DEFAULT TRIM(REPLACE(v, ',', ''));
    IF s IS NULL OR s = '' THEN
        RETURN NULL;
    END IF;
    IF s NOT REGEXP '^[-+]?([0-9]+[.]?[0-9]*|[.][0-9]+)([eE][-+]?[0-9]+)?$' THEN
        SIGNAL SQLSTATE '22007' SET MESSAGE_TEXT = 'A value is not a number.';
    END IF;
    RETURN CAST(s AS DOUBLE);
END//
-- A yes/no value: 1/0, True/False, Yes/No; empty gives NULL.
CREATE FUNCTION Value_ToBool(v VARCHAR(64)) RETURNS TINYINT(1) DETERMINISTIC
BEGIN
    DECLARE s VARCHAR(64) DEFAULT LOWER(TRIM(v));
    IF s IS NULL OR s = '' THEN
        RETURN NULL;
    ELSEIF s IN ('1', 'true', 'yes', 'y') THEN
        RETURN 1;
    ELSEIF s IN ('0', 'false', 'no', 'n') THEN
        RETURN 0;
    END IF;
    SIGNAL SQLSTATE '22007' SET MESSAGE_TEXT = 'A value is not yes or no.';
END//
-- A date: yyyy-mm-dd with an optional time (what MySql.Data sends for a DateTime), or
-- m/d/yyyy with an optional time (h:mm:ss AM/PM or 24-hour); empty gives NULL.
CREATE FUNCTION Value_ToDate(v VARCHAR(64)) RETURNS DATETIME DETERMINISTIC
BEGIN
    DECLARE s VARCHAR(64) DEFAULT TRIM(v);
    DECLARE d DATETIME DEFAULT NULL;
    IF s IS NULL OR s = '' THEN
        RETURN NULL;
    END IF;
    IF s REGEXP '^[0-9]{4}-[0-9]{1,2}-[0-9]{1,2}([ T][0-9]{1,2}:[0-9]{1,2}(:[0-9]{1,2}([.][0-9]+)?)?)?$' THEN
        SET d = CAST(REPLACE(s, 'T', ' ') AS DATETIME);
    ELSEIF s REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}$' THEN
        SET d = STR_TO_DATE(s, '%m/%d/%Y');
    ELSEIF s REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4} [0-9]{1,2}:[0-9]{2}:[0-9]{2} ?[AaPp][Mm]$' THEN
        SET d = STR_TO_DATE(s, '%m/%d/%Y %r');
    ELSEIF s REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4} [0-9]{1,2}:[0-9]{2}(:[0-9]{2})?$' THEN
        SET d = STR_TO_DATE(s, '%m/%d/%Y %H:%i:%s');
    END IF;
    IF d IS NULL THEN
        SIGNAL SQLSTATE '22007' SET MESSAGE_TEXT = 'A value is not a date.';
    END IF;
    RETURN d;
END//
-- The value table of a user field by its type (the column types Add Field stores).
CREATE FUNCTION Udf_TableName(FieldType VARCHAR(50)) RETURNS VARCHAR(10) DETERMINISTIC
BEGIN
    DECLARE s VARCHAR(50) DEFAULT LOWER(TRIM(SUBSTRING_INDEX(FieldType, '(', 1)));
    IF s IN ('datetime', 'date', 'timestamp') THEN
        RETURN 'udfdate';
    ELSEIF s IN ('int', 'integer', 'bigint', 'smallint', 'tinyint', 'decimal', 'numeric', 'double', 'float',
                 'real', 'money', 'number', 'bit', 'bool', 'boolean') THEN
        RETURN 'udfnumb';
    END IF;
    RETURN 'udftext';
END//
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Upserts. Each one updates the row with the given ID; a child row without an ID updates the
-- parcel's row (the latest one, or the one with the same index) when there is one; otherwise it
-- inserts one. A column keeps its value where NULL is passed. Each ends by selecting the
-- row's ID, which the data layer reads as RowUniqueID.
-- ---------------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS Parcel_Upsert;
DELIMITER //
CREATE PROCEDURE Parcel_Upsert(
    IN ID INT,
    IN Name VARCHAR(255),
    IN PropertyType VARCHAR(255),
    IN Market VARCHAR(255),
    IN PropertyMajorType VARCHAR(255),
    IN PropertySubType VARCHAR(255),
    IN Address VARCHAR(255),
    IN City VARCHAR(255),
    IN County VARCHAR(255),
    IN State VARCHAR(255),
    IN Zip VARCHAR(255),
    IN CountryCode VARCHAR(255),
    IN Country VARCHAR(255),
    IN Lat VARCHAR(64),
    IN Lng VARCHAR(64),
    IN FAR VARCHAR(64),
    IN OtherDBRefs VARCHAR(255),
    IN SupportingFiles VARCHAR(255),
    IN AppraisalFile VARCHAR(255),
    IN ParcelVerificationData TEXT,
    IN ParcelComments TEXT,
    IN TimeStamp VARCHAR(64),
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64),
    IN CBSA_Id VARCHAR(255),
    IN CBSA_Name VARCHAR(255),
    IN CBSANameCurrent VARCHAR(255),
    IN Submarket VARCHAR(255),
    IN AppraisalUsage VARCHAR(255),
    IN ReadyForUse VARCHAR(64),
    IN IsGroundLease VARCHAR(64),
    IN CreatedBy VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT parcel.ID FROM parcel WHERE parcel.ID = ID);
    IF _RowID IS NULL THEN
        INSERT INTO parcel (TimeStamp, CreatedBy) VALUES (NOW(), ROUND(Value_ToNumber(Editor)));
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE parcel SET
        Name = COALESCE(Name, parcel.Name),
        PropertyType = COALESCE(PropertyType, parcel.PropertyType),
        Market = COALESCE(Market, parcel.Market),
        PropertyMajorType = COALESCE(PropertyMajorType, parcel.PropertyMajorType),
        PropertySubType = COALESCE(PropertySubType, parcel.PropertySubType),
        Address = COALESCE(Address, parcel.Address),
        City = COALESCE(City, parcel.City),
        County = COALESCE(County, parcel.County),
        State = COALESCE(State, parcel.State),
        Zip = COALESCE(Zip, parcel.Zip),
        CountryCode = COALESCE(CountryCode, parcel.CountryCode),
        Country = COALESCE(Country, parcel.Country),
        Lat = COALESCE(Value_ToNumber(Lat), parcel.Lat),
        Lng = COALESCE(Value_ToNumber(Lng), parcel.Lng),
        FAR = COALESCE(Value_ToNumber(FAR), parcel.FAR),
        OtherDBRefs = COALESCE(OtherDBRefs, parcel.OtherDBRefs),
        SupportingFiles = COALESCE(SupportingFiles, parcel.SupportingFiles),
        AppraisalFile = COALESCE(AppraisalFile, parcel.AppraisalFile),
        ParcelVerificationData = COALESCE(ParcelVerificationData, parcel.ParcelVerificationData),
        ParcelComments = COALESCE(ParcelComments, parcel.ParcelComments),
        TimeStamp = COALESCE(Value_ToDate(TimeStamp), parcel.TimeStamp),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), parcel.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW()),
        CBSA_Id = COALESCE(CBSA_Id, parcel.CBSA_Id),
        CBSA_Name = COALESCE(CBSA_Name, parcel.CBSA_Name),
        CBSANameCurrent = COALESCE(CBSANameCurrent, parcel.CBSANameCurrent),
        Submarket = COALESCE(Submarket, parcel.Submarket),
        AppraisalUsage = COALESCE(AppraisalUsage, parcel.AppraisalUsage),
        ReadyForUse = COALESCE(Value_ToBool(ReadyForUse), parcel.ReadyForUse),
        IsGroundLease = COALESCE(Value_ToBool(IsGroundLease), parcel.IsGroundLease),
        CreatedBy = COALESCE(ROUND(Value_ToNumber(CreatedBy)), parcel.CreatedBy)
    WHERE parcel.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS AssessInfo_Upsert;
DELIMITER //
CREATE PROCEDURE AssessInfo_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN TaxID VARCHAR(255),
    IN AssessmentYear VARCHAR(255),
    IN LandAssessment VARCHAR(64),
    IN ImprovementAssessment VARCHAR(64),
    IN OtherAssessment VARCHAR(64),
    IN TotalAssessment VARCHAR(64),
    IN TaxRate VARCHAR(64),
    IN Taxes VARCHAR(64),
    IN TaxesSFGBA VARCHAR(64),
    IN TaxesUnit VARCHAR(64),
    IN TaxesLandSF VARCHAR(64),
    IN TaxesAcre VARCHAR(64),
    IN TaxesLandUnit VARCHAR(64),
    IN EqualizationRatio VARCHAR(64),
    IN ImpliedValue VARCHAR(64),
    IN AssessmentComments TEXT,
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT assessinfo.ID FROM assessinfo WHERE assessinfo.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(assessinfo.ID) FROM assessinfo WHERE assessinfo.ParcelID = ParcelID);
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO assessinfo (ParcelID) VALUES (ParcelID);
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE assessinfo SET
        ParcelID = COALESCE(ParcelID, assessinfo.ParcelID),
        TaxID = COALESCE(TaxID, assessinfo.TaxID),
        AssessmentYear = COALESCE(AssessmentYear, assessinfo.AssessmentYear),
        LandAssessment = COALESCE(Value_ToNumber(LandAssessment), assessinfo.LandAssessment),
        ImprovementAssessment = COALESCE(Value_ToNumber(ImprovementAssessment), assessinfo.ImprovementAssessment),
        OtherAssessment = COALESCE(Value_ToNumber(OtherAssessment), assessinfo.OtherAssessment),
        TotalAssessment = COALESCE(Value_ToNumber(TotalAssessment), assessinfo.TotalAssessment),
        TaxRate = COALESCE(Value_ToNumber(TaxRate), assessinfo.TaxRate),
        Taxes = COALESCE(Value_ToNumber(Taxes), assessinfo.Taxes),
        TaxesSFGBA = COALESCE(Value_ToNumber(TaxesSFGBA), assessinfo.TaxesSFGBA),
        TaxesUnit = COALESCE(Value_ToNumber(TaxesUnit), assessinfo.TaxesUnit),
        TaxesLandSF = COALESCE(Value_ToNumber(TaxesLandSF), assessinfo.TaxesLandSF),
        TaxesAcre = COALESCE(Value_ToNumber(TaxesAcre), assessinfo.TaxesAcre),
        TaxesLandUnit = COALESCE(Value_ToNumber(TaxesLandUnit), assessinfo.TaxesLandUnit),
        EqualizationRatio = COALESCE(Value_ToNumber(EqualizationRatio), assessinfo.EqualizationRatio),
        ImpliedValue = COALESCE(Value_ToNumber(ImpliedValue), assessinfo.ImpliedValue),
        AssessmentComments = COALESCE(AssessmentComments, assessinfo.AssessmentComments),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), assessinfo.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW())
    WHERE assessinfo.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS CommLeaseSum_Upsert;
DELIMITER //
CREATE PROCEDURE CommLeaseSum_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN CommLeaseSurveyDate VARCHAR(64),
    IN CommRentPerSfMin VARCHAR(64),
    IN CommRentPerSFMax VARCHAR(64),
    IN RentPerSfPerMoMin VARCHAR(64),
    IN RentPerSfPerMoMax VARCHAR(64),
    IN ComLeaseType VARCHAR(255),
    IN CommLeaseTerms VARCHAR(255),
    IN CommSizeMin VARCHAR(64),
    IN CommSizeMax VARCHAR(64),
    IN Escalations VARCHAR(255),
    IN CommRentConcessions VARCHAR(255),
    IN Anchors VARCHAR(255),
    IN ConfidentialTF VARCHAR(64),
    IN OverrideRentDetailTF VARCHAR(64),
    IN CommSourceNotes TEXT,
    IN CommLeaseNotes TEXT,
    IN CommLeaseComments TEXT,
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT commleasesum.ID FROM commleasesum WHERE commleasesum.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(commleasesum.ID) FROM commleasesum WHERE commleasesum.ParcelID = ParcelID);
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO commleasesum (ParcelID) VALUES (ParcelID);
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE commleasesum SET
        ParcelID = COALESCE(ParcelID, commleasesum.ParcelID),
        CommLeaseSurveyDate = COALESCE(Value_ToDate(CommLeaseSurveyDate), commleasesum.CommLeaseSurveyDate),
        CommRentPerSfMin = COALESCE(Value_ToNumber(CommRentPerSfMin), commleasesum.CommRentPerSfMin),
        CommRentPerSFMax = COALESCE(Value_ToNumber(CommRentPerSFMax), commleasesum.CommRentPerSFMax),
        RentPerSfPerMoMin = COALESCE(Value_ToNumber(RentPerSfPerMoMin), commleasesum.RentPerSfPerMoMin),
        RentPerSfPerMoMax = COALESCE(Value_ToNumber(RentPerSfPerMoMax), commleasesum.RentPerSfPerMoMax),
        ComLeaseType = COALESCE(ComLeaseType, commleasesum.ComLeaseType),
        CommLeaseTerms = COALESCE(CommLeaseTerms, commleasesum.CommLeaseTerms),
        CommSizeMin = COALESCE(Value_ToNumber(CommSizeMin), commleasesum.CommSizeMin),
        CommSizeMax = COALESCE(Value_ToNumber(CommSizeMax), commleasesum.CommSizeMax),
        Escalations = COALESCE(Escalations, commleasesum.Escalations),
        CommRentConcessions = COALESCE(CommRentConcessions, commleasesum.CommRentConcessions),
        Anchors = COALESCE(Anchors, commleasesum.Anchors),
        ConfidentialTF = COALESCE(Value_ToBool(ConfidentialTF), commleasesum.ConfidentialTF),
        OverrideRentDetailTF = COALESCE(Value_ToBool(OverrideRentDetailTF), commleasesum.OverrideRentDetailTF),
        CommSourceNotes = COALESCE(CommSourceNotes, commleasesum.CommSourceNotes),
        CommLeaseNotes = COALESCE(CommLeaseNotes, commleasesum.CommLeaseNotes),
        CommLeaseComments = COALESCE(CommLeaseComments, commleasesum.CommLeaseComments),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), commleasesum.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW())
    WHERE commleasesum.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS DevelopmentCosts_Upsert;
DELIMITER //
CREATE PROCEDURE DevelopmentCosts_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN LandCosts VARCHAR(64),
    IN SiteImprovCosts VARCHAR(64),
    IN OffSiteImprovCosts VARCHAR(64),
    IN BuildingImprovs VARCHAR(64),
    IN FfeCosts VARCHAR(64),
    IN SoftCosts VARCHAR(64),
    IN OtherCosts VARCHAR(64),
    IN ContingencyCosts VARCHAR(64),
    IN UnallocatedCosts VARCHAR(64),
    IN DevelopersFee VARCHAR(64),
    IN TotalCosts VARCHAR(64),
    IN LandCostsPerSF VARCHAR(64),
    IN SiteImprovCostsPerSF VARCHAR(64),
    IN OffSiteImprovCostsPerSF VARCHAR(64),
    IN BuildingImprovsPerSF VARCHAR(64),
    IN FfeCostsPerSF VARCHAR(64),
    IN SoftCostsPerSF VARCHAR(64),
    IN OtherCostsPerSF VARCHAR(64),
    IN ContingencyCostsPerSF VARCHAR(64),
    IN UnallocatedCostsPerSF VARCHAR(64),
    IN DevelopersFeePerSF VARCHAR(64),
    IN TotalCostsPerSF VARCHAR(64),
    IN LandCostPerUnit VARCHAR(64),
    IN SiteImprovCostsPerUnit VARCHAR(64),
    IN OffSiteImprovCostsPerUnit VARCHAR(64),
    IN BuildingImprovsPerUnit VARCHAR(64),
    IN FfeCostsPerUnit VARCHAR(64),
    IN SoftCostsPerUnit VARCHAR(64),
    IN OtherCostsPerUnit VARCHAR(64),
    IN ContingencyCostsPerUnit VARCHAR(64),
    IN UnallocatedCostsPerUnit VARCHAR(64),
    IN DevelopersFeePerUnit VARCHAR(64),
    IN TotalCostsPerUnit VARCHAR(64),
    IN CostSourceAndComments TEXT,
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT developmentcosts.ID FROM developmentcosts WHERE developmentcosts.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(developmentcosts.ID) FROM developmentcosts WHERE developmentcosts.ParcelID = ParcelID);
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO developmentcosts (ParcelID) VALUES (ParcelID);
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE developmentcosts SET
        ParcelID = COALESCE(ParcelID, developmentcosts.ParcelID),
        LandCosts = COALESCE(Value_ToNumber(LandCosts), developmentcosts.LandCosts),
        SiteImprovCosts = COALESCE(Value_ToNumber(SiteImprovCosts), developmentcosts.SiteImprovCosts),
        OffSiteImprovCosts = COALESCE(Value_ToNumber(OffSiteImprovCosts), developmentcosts.OffSiteImprovCosts),
        BuildingImprovs = COALESCE(Value_ToNumber(BuildingImprovs), developmentcosts.BuildingImprovs),
        FfeCosts = COALESCE(Value_ToNumber(FfeCosts), developmentcosts.FfeCosts),
        SoftCosts = COALESCE(Value_ToNumber(SoftCosts), developmentcosts.SoftCosts),
        OtherCosts = COALESCE(Value_ToNumber(OtherCosts), developmentcosts.OtherCosts),
        ContingencyCosts = COALESCE(Value_ToNumber(ContingencyCosts), developmentcosts.ContingencyCosts),
        UnallocatedCosts = COALESCE(Value_ToNumber(UnallocatedCosts), developmentcosts.UnallocatedCosts),
        DevelopersFee = COALESCE(Value_ToNumber(DevelopersFee), developmentcosts.DevelopersFee),
        TotalCosts = COALESCE(Value_ToNumber(TotalCosts), developmentcosts.TotalCosts),
        LandCostsPerSF = COALESCE(Value_ToNumber(LandCostsPerSF), developmentcosts.LandCostsPerSF),
        SiteImprovCostsPerSF = COALESCE(Value_ToNumber(SiteImprovCostsPerSF), developmentcosts.SiteImprovCostsPerSF),
        OffSiteImprovCostsPerSF = COALESCE(Value_ToNumber(OffSiteImprovCostsPerSF), developmentcosts.OffSiteImprovCostsPerSF),
        BuildingImprovsPerSF = COALESCE(Value_ToNumber(BuildingImprovsPerSF), developmentcosts.BuildingImprovsPerSF),
        FfeCostsPerSF = COALESCE(Value_ToNumber(FfeCostsPerSF), developmentcosts.FfeCostsPerSF),
        SoftCostsPerSF = COALESCE(Value_ToNumber(SoftCostsPerSF), developmentcosts.SoftCostsPerSF),
        OtherCostsPerSF = COALESCE(Value_ToNumber(OtherCostsPerSF), developmentcosts.OtherCostsPerSF),
        ContingencyCostsPerSF = COALESCE(Value_ToNumber(ContingencyCostsPerSF), developmentcosts.ContingencyCostsPerSF),
        UnallocatedCostsPerSF = COALESCE(Value_ToNumber(UnallocatedCostsPerSF), developmentcosts.UnallocatedCostsPerSF),
        DevelopersFeePerSF = COALESCE(Value_ToNumber(DevelopersFeePerSF), developmentcosts.DevelopersFeePerSF),
        TotalCostsPerSF = COALESCE(Value_ToNumber(TotalCostsPerSF), developmentcosts.TotalCostsPerSF),
        LandCostPerUnit = COALESCE(Value_ToNumber(LandCostPerUnit), developmentcosts.LandCostPerUnit),
        SiteImprovCostsPerUnit = COALESCE(Value_ToNumber(SiteImprovCostsPerUnit), developmentcosts.SiteImprovCostsPerUnit),
        OffSiteImprovCostsPerUnit = COALESCE(Value_ToNumber(OffSiteImprovCostsPerUnit), developmentcosts.OffSiteImprovCostsPerUnit),
        BuildingImprovsPerUnit = COALESCE(Value_ToNumber(BuildingImprovsPerUnit), developmentcosts.BuildingImprovsPerUnit),
        FfeCostsPerUnit = COALESCE(Value_ToNumber(FfeCostsPerUnit), developmentcosts.FfeCostsPerUnit),
        SoftCostsPerUnit = COALESCE(Value_ToNumber(SoftCostsPerUnit), developmentcosts.SoftCostsPerUnit),
        OtherCostsPerUnit = COALESCE(Value_ToNumber(OtherCostsPerUnit), developmentcosts.OtherCostsPerUnit),
        ContingencyCostsPerUnit = COALESCE(Value_ToNumber(ContingencyCostsPerUnit), developmentcosts.ContingencyCostsPerUnit),
        UnallocatedCostsPerUnit = COALESCE(Value_ToNumber(UnallocatedCostsPerUnit), developmentcosts.UnallocatedCostsPerUnit),
        DevelopersFeePerUnit = COALESCE(Value_ToNumber(DevelopersFeePerUnit), developmentcosts.DevelopersFeePerUnit),
        TotalCostsPerUnit = COALESCE(Value_ToNumber(TotalCostsPerUnit), developmentcosts.TotalCostsPerUnit),
        CostSourceAndComments = COALESCE(CostSourceAndComments, developmentcosts.CostSourceAndComments),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), developmentcosts.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW())
    WHERE developmentcosts.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS IncExp_Upsert;
DELIMITER //
CREATE PROCEDURE IncExp_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN IncExpIndex INT,
    IN YearsOut VARCHAR(64),
    IN AnnualRent VARCHAR(64),
    IN OtherIncome VARCHAR(64),
    IN BaseRentAbatement VARCHAR(64),
    IN ExpenseReimbursements VARCHAR(64),
    IN NetParkingIncome VARCHAR(64),
    IN PercentageRent VARCHAR(64),
    IN GeneralAndAdministrative2 VARCHAR(64),
    IN OtherIncomeDesc VARCHAR(255),
    IN EGI VARCHAR(64),
    IN EGIPerSF VARCHAR(64),
    IN EGIPerUnit VARCHAR(64),
    IN PGI VARCHAR(64),
    IN PGIPerSF VARCHAR(64),
    IN PGIPerUnit VARCHAR(64),
    IN Occupancy VARCHAR(64),
    IN Vacancy VARCHAR(64),
    IN VacancyCost VARCHAR(64),
    IN VacancyCostPerSF VARCHAR(64),
    IN VacancyCostPerUnit VARCHAR(64),
    IN Insurance VARCHAR(64),
    IN AdvertisingAndMarketing VARCHAR(64),
    IN ElectricExpense VARCHAR(64),
    IN WaterExpense VARCHAR(64),
    IN SewerExpense VARCHAR(64),
    IN GasExpense VARCHAR(64),
    IN TrashExpense VARCHAR(64),
    IN TotalUtilities VARCHAR(64),
    IN BuildingRepairs VARCHAR(64),
    IN OtherRepairs VARCHAR(64),
    IN RepairsAndMaintenance VARCHAR(64),
    IN Cleaning VARCHAR(64),
    IN PaintingAndDecorating VARCHAR(64),
    IN CAM VARCHAR(64),
    IN GroundsAndSecurity VARCHAR(64),
    IN GeneralAndAdministrative VARCHAR(64),
    IN Management VARCHAR(64),
    IN ManagerLeasingSalaries VARCHAR(64),
    IN MaintenanceSalaries VARCHAR(64),
    IN OtherSalaries VARCHAR(64),
    IN PayrollTaxes VARCHAR(64),
    IN Miscellaneous VARCHAR(64),
    IN NonRevenueUnits VARCHAR(64),
    IN OtherExpenses VARCHAR(64),
    IN Reserves VARCHAR(64),
    IN TotalExpenses VARCHAR(64),
    IN ExpenseRatio VARCHAR(64),
    IN ExpensePerSF VARCHAR(64),
    IN ExpensePerUnit VARCHAR(64),
    IN NOI VARCHAR(64),
    IN NOIPerSF VARCHAR(64),
    IN IncExpNotes TEXT,
    IN IntExpComments TEXT,
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64),
    IN IsSelectedTF VARCHAR(64),
    IN IsSelectedPT VARCHAR(64),
    IN IncExpName VARCHAR(255),
    IN SurveyDate VARCHAR(64),
    IN TaxExpense VARCHAR(64),
    IN ActiveStatus VARCHAR(64),
    IN IsDeleted VARCHAR(64),
    IN DeductReserves VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT incexp.ID FROM incexp WHERE incexp.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(incexp.ID) FROM incexp WHERE incexp.ParcelID = ParcelID AND incexp.IncExpIndex = COALESCE(IncExpIndex, 1));
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO incexp (ParcelID, IncExpIndex) VALUES (ParcelID, COALESCE(IncExpIndex, 1));
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE incexp SET
        ParcelID = COALESCE(ParcelID, incexp.ParcelID),
        IncExpIndex = COALESCE(IncExpIndex, incexp.IncExpIndex),
        YearsOut = COALESCE(ROUND(Value_ToNumber(YearsOut)), incexp.YearsOut),
        AnnualRent = COALESCE(Value_ToNumber(AnnualRent), incexp.AnnualRent),
        OtherIncome = COALESCE(Value_ToNumber(OtherIncome), incexp.OtherIncome),
        BaseRentAbatement = COALESCE(Value_ToNumber(BaseRentAbatement), incexp.BaseRentAbatement),
        ExpenseReimbursements = COALESCE(Value_ToNumber(ExpenseReimbursements), incexp.ExpenseReimbursements),
        NetParkingIncome = COALESCE(Value_ToNumber(NetParkingIncome), incexp.NetParkingIncome),
        PercentageRent = COALESCE(Value_ToNumber(PercentageRent), incexp.PercentageRent),
        GeneralAndAdministrative2 = COALESCE(Value_ToNumber(GeneralAndAdministrative2), incexp.GeneralAndAdministrative2),
        OtherIncomeDesc = COALESCE(OtherIncomeDesc, incexp.OtherIncomeDesc),
        EGI = COALESCE(Value_ToNumber(EGI), incexp.EGI),
        EGIPerSF = COALESCE(Value_ToNumber(EGIPerSF), incexp.EGIPerSF),
        EGIPerUnit = COALESCE(Value_ToNumber(EGIPerUnit), incexp.EGIPerUnit),
        PGI = COALESCE(Value_ToNumber(PGI), incexp.PGI),
        PGIPerSF = COALESCE(Value_ToNumber(PGIPerSF), incexp.PGIPerSF),
        PGIPerUnit = COALESCE(Value_ToNumber(PGIPerUnit), incexp.PGIPerUnit),
        Occupancy = COALESCE(Value_ToNumber(Occupancy), incexp.Occupancy),
        Vacancy = COALESCE(Value_ToNumber(Vacancy), incexp.Vacancy),
        VacancyCost = COALESCE(Value_ToNumber(VacancyCost), incexp.VacancyCost),
        VacancyCostPerSF = COALESCE(Value_ToNumber(VacancyCostPerSF), incexp.VacancyCostPerSF),
        VacancyCostPerUnit = COALESCE(Value_ToNumber(VacancyCostPerUnit), incexp.VacancyCostPerUnit),
        Insurance = COALESCE(Value_ToNumber(Insurance), incexp.Insurance),
        AdvertisingAndMarketing = COALESCE(Value_ToNumber(AdvertisingAndMarketing), incexp.AdvertisingAndMarketing),
        ElectricExpense = COALESCE(Value_ToNumber(ElectricExpense), incexp.ElectricExpense),
        WaterExpense = COALESCE(Value_ToNumber(WaterExpense), incexp.WaterExpense),
        SewerExpense = COALESCE(Value_ToNumber(SewerExpense), incexp.SewerExpense),
        GasExpense = COALESCE(Value_ToNumber(GasExpense), incexp.GasExpense),
        TrashExpense = COALESCE(Value_ToNumber(TrashExpense), incexp.TrashExpense),
        TotalUtilities = COALESCE(Value_ToNumber(TotalUtilities), incexp.TotalUtilities),
        BuildingRepairs = COALESCE(Value_ToNumber(BuildingRepairs), incexp.BuildingRepairs),
        OtherRepairs = COALESCE(Value_ToNumber(OtherRepairs), incexp.OtherRepairs),
        RepairsAndMaintenance = COALESCE(Value_ToNumber(RepairsAndMaintenance), incexp.RepairsAndMaintenance),
        Cleaning = COALESCE(Value_ToNumber(Cleaning), incexp.Cleaning),
        PaintingAndDecorating = COALESCE(Value_ToNumber(PaintingAndDecorating), incexp.PaintingAndDecorating),
        CAM = COALESCE(Value_ToNumber(CAM), incexp.CAM),
        GroundsAndSecurity = COALESCE(Value_ToNumber(GroundsAndSecurity), incexp.GroundsAndSecurity),
        GeneralAndAdministrative = COALESCE(Value_ToNumber(GeneralAndAdministrative), incexp.GeneralAndAdministrative),
        Management = COALESCE(Value_ToNumber(Management), incexp.Management),
        ManagerLeasingSalaries = COALESCE(Value_ToNumber(ManagerLeasingSalaries), incexp.ManagerLeasingSalaries),
        MaintenanceSalaries = COALESCE(Value_ToNumber(MaintenanceSalaries), incexp.MaintenanceSalaries),
        OtherSalaries = COALESCE(Value_ToNumber(OtherSalaries), incexp.OtherSalaries),
        PayrollTaxes = COALESCE(Value_ToNumber(PayrollTaxes), incexp.PayrollTaxes),
        Miscellaneous = COALESCE(Value_ToNumber(Miscellaneous), incexp.Miscellaneous),
        NonRevenueUnits = COALESCE(Value_ToNumber(NonRevenueUnits), incexp.NonRevenueUnits),
        OtherExpenses = COALESCE(Value_ToNumber(OtherExpenses), incexp.OtherExpenses),
        Reserves = COALESCE(Value_ToNumber(Reserves), incexp.Reserves),
        TotalExpenses = COALESCE(Value_ToNumber(TotalExpenses), incexp.TotalExpenses),
        ExpenseRatio = COALESCE(Value_ToNumber(ExpenseRatio), incexp.ExpenseRatio),
        ExpensePerSF = COALESCE(Value_ToNumber(ExpensePerSF), incexp.ExpensePerSF),
        ExpensePerUnit = COALESCE(Value_ToNumber(ExpensePerUnit), incexp.ExpensePerUnit),
        NOI = COALESCE(Value_ToNumber(NOI), incexp.NOI),
        NOIPerSF = COALESCE(Value_ToNumber(NOIPerSF), incexp.NOIPerSF),
        IncExpNotes = COALESCE(IncExpNotes, incexp.IncExpNotes),
        IntExpComments = COALESCE(IntExpComments, incexp.IntExpComments),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), incexp.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW()),
        IsSelectedTF = COALESCE(Value_ToBool(IsSelectedTF), incexp.IsSelectedTF),
        IsSelectedPT = COALESCE(Value_ToBool(IsSelectedPT), incexp.IsSelectedPT),
        IncExpName = COALESCE(IncExpName, incexp.IncExpName),
        SurveyDate = COALESCE(Value_ToDate(SurveyDate), incexp.SurveyDate),
        TaxExpense = COALESCE(Value_ToNumber(TaxExpense), incexp.TaxExpense),
        ActiveStatus = COALESCE(Value_ToBool(ActiveStatus), incexp.ActiveStatus),
        IsDeleted = COALESCE(Value_ToBool(IsDeleted), incexp.IsDeleted),
        DeductReserves = COALESCE(Value_ToBool(DeductReserves), incexp.DeductReserves)
    WHERE incexp.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS ImageWeb_Upsert;
DELIMITER //
CREATE PROCEDURE ImageWeb_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN ImageIndex INT,
    IN Caption VARCHAR(255),
    IN FilePath VARCHAR(1000),
    IN Img LONGBLOB,
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT imageweb.ID FROM imageweb WHERE imageweb.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(imageweb.ID) FROM imageweb WHERE imageweb.ParcelID = ParcelID AND imageweb.ImageIndex = COALESCE(ImageIndex, 1));
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO imageweb (ParcelID, ImageIndex) VALUES (ParcelID, COALESCE(ImageIndex, 1));
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE imageweb SET
        ParcelID = COALESCE(ParcelID, imageweb.ParcelID),
        ImageIndex = COALESCE(ImageIndex, imageweb.ImageIndex),
        Caption = COALESCE(Caption, imageweb.Caption),
        FilePath = COALESCE(FilePath, imageweb.FilePath),
        Img = COALESCE(Img, imageweb.Img),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), imageweb.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW())
    WHERE imageweb.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS UnitLease_Upsert;
DELIMITER //
CREATE PROCEDURE UnitLease_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN UnitIndex INT,
    IN UnitPurpose VARCHAR(255),
    IN UnitType VARCHAR(255),
    IN UnitCount VARCHAR(64),
    IN UnitSF VARCHAR(64),
    IN Rooms VARCHAR(64),
    IN Bedrooms VARCHAR(64),
    IN Baths VARCHAR(64),
    IN LhtcTF VARCHAR(64),
    IN Tenant VARCHAR(255),
    IN Lessor VARCHAR(255),
    IN LeaseDate VARCHAR(64),
    IN LeaseTerm VARCHAR(255),
    IN LeaseType VARCHAR(255),
    IN AnnualRentPerSF VARCHAR(64),
    IN PercentRent VARCHAR(64),
    IN RentPerMo VARCHAR(64),
    IN RentPerSFPerMo VARCHAR(64),
    IN EffSF VARCHAR(64),
    IN EffSFMo VARCHAR(64),
    IN Escalations VARCHAR(255),
    IN VerificationSource VARCHAR(255),
    IN Floor_Level VARCHAR(255),
    IN ExpenseReimbursements VARCHAR(255),
    IN TypeOrUseOfSpace VARCHAR(255),
    IN Suite VARCHAR(255),
    IN LeaseExpireDate VARCHAR(64),
    IN Options VARCHAR(255),
    IN Concessions VARCHAR(255),
    IN LeaseTenantImprovs VARCHAR(255),
    IN ExpenseStop VARCHAR(255),
    IN VerificationDate VARCHAR(64),
    IN CommLeaseDetailComments TEXT,
    IN LeaseComments TEXT,
    IN CL_BaseSF VARCHAR(64),
    IN CL_BaseSFMo VARCHAR(64),
    IN CL_DataSource VARCHAR(255),
    IN LeaseStartDate VARCHAR(64),
    IN TenantCAM VARCHAR(64),
    IN VacantUnits VARCHAR(64),
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT unitlease.ID FROM unitlease WHERE unitlease.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(unitlease.ID) FROM unitlease WHERE unitlease.ParcelID = ParcelID AND unitlease.UnitPurpose = UnitPurpose AND unitlease.UnitIndex = COALESCE(UnitIndex, 0));
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO unitlease (ParcelID, UnitPurpose, UnitIndex) VALUES (ParcelID, UnitPurpose, COALESCE(UnitIndex, 0));
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE unitlease SET
        ParcelID = COALESCE(ParcelID, unitlease.ParcelID),
        UnitIndex = COALESCE(UnitIndex, unitlease.UnitIndex),
        UnitPurpose = COALESCE(UnitPurpose, unitlease.UnitPurpose),
        UnitType = COALESCE(UnitType, unitlease.UnitType),
        UnitCount = COALESCE(ROUND(Value_ToNumber(UnitCount)), unitlease.UnitCount),
        UnitSF = COALESCE(Value_ToNumber(UnitSF), unitlease.UnitSF),
        Rooms = COALESCE(Value_ToNumber(Rooms), unitlease.Rooms),
        Bedrooms = COALESCE(ROUND(Value_ToNumber(Bedrooms)), unitlease.Bedrooms),
        Baths = COALESCE(Value_ToNumber(Baths), unitlease.Baths),
        LhtcTF = COALESCE(Value_ToBool(LhtcTF), unitlease.LhtcTF),
        Tenant = COALESCE(Tenant, unitlease.Tenant),
        Lessor = COALESCE(Lessor, unitlease.Lessor),
        LeaseDate = COALESCE(Value_ToDate(LeaseDate), unitlease.LeaseDate),
        LeaseTerm = COALESCE(LeaseTerm, unitlease.LeaseTerm),
        LeaseType = COALESCE(LeaseType, unitlease.LeaseType),
        AnnualRentPerSF = COALESCE(Value_ToNumber(AnnualRentPerSF), unitlease.AnnualRentPerSF),
        PercentRent = COALESCE(Value_ToNumber(PercentRent), unitlease.PercentRent),
        RentPerMo = COALESCE(Value_ToNumber(RentPerMo), unitlease.RentPerMo),
        RentPerSFPerMo = COALESCE(Value_ToNumber(RentPerSFPerMo), unitlease.RentPerSFPerMo),
        EffSF = COALESCE(Value_ToNumber(EffSF), unitlease.EffSF),
        EffSFMo = COALESCE(Value_ToNumber(EffSFMo), unitlease.EffSFMo),
        Escalations = COALESCE(Escalations, unitlease.Escalations),
        VerificationSource = COALESCE(VerificationSource, unitlease.VerificationSource),
        Floor_Level = COALESCE(Floor_Level, unitlease.Floor_Level),
        ExpenseReimbursements = COALESCE(ExpenseReimbursements, unitlease.ExpenseReimbursements),
        TypeOrUseOfSpace = COALESCE(TypeOrUseOfSpace, unitlease.TypeOrUseOfSpace),
        Suite = COALESCE(Suite, unitlease.Suite),
        LeaseExpireDate = COALESCE(Value_ToDate(LeaseExpireDate), unitlease.LeaseExpireDate),
        Options = COALESCE(Options, unitlease.Options),
        Concessions = COALESCE(Concessions, unitlease.Concessions),
        LeaseTenantImprovs = COALESCE(LeaseTenantImprovs, unitlease.LeaseTenantImprovs),
        ExpenseStop = COALESCE(ExpenseStop, unitlease.ExpenseStop),
        VerificationDate = COALESCE(Value_ToDate(VerificationDate), unitlease.VerificationDate),
        CommLeaseDetailComments = COALESCE(CommLeaseDetailComments, unitlease.CommLeaseDetailComments),
        LeaseComments = COALESCE(LeaseComments, unitlease.LeaseComments),
        CL_BaseSF = COALESCE(Value_ToNumber(CL_BaseSF), unitlease.CL_BaseSF),
        CL_BaseSFMo = COALESCE(Value_ToNumber(CL_BaseSFMo), unitlease.CL_BaseSFMo),
        CL_DataSource = COALESCE(CL_DataSource, unitlease.CL_DataSource),
        LeaseStartDate = COALESCE(Value_ToDate(LeaseStartDate), unitlease.LeaseStartDate),
        TenantCAM = COALESCE(ROUND(Value_ToNumber(TenantCAM)), unitlease.TenantCAM),
        VacantUnits = COALESCE(ROUND(Value_ToNumber(VacantUnits)), unitlease.VacantUnits),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), unitlease.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW())
    WHERE unitlease.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS UdfText_Upsert;
DELIMITER //
CREATE PROCEDURE UdfText_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN UdfTextIndex INT,
    IN UDFText00 VARCHAR(255),
    IN UDFText01 VARCHAR(255),
    IN UDFText02 VARCHAR(255),
    IN UDFText03 VARCHAR(255),
    IN UDFText04 VARCHAR(255),
    IN UDFText05 VARCHAR(255),
    IN UDFText06 VARCHAR(255),
    IN UDFText07 VARCHAR(255),
    IN UDFText08 VARCHAR(255),
    IN UDFText09 VARCHAR(255),
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT udftext.ID FROM udftext WHERE udftext.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(udftext.ID) FROM udftext WHERE udftext.ParcelID = ParcelID AND udftext.UdfTextIndex = COALESCE(UdfTextIndex, 1));
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO udftext (ParcelID, UdfTextIndex) VALUES (ParcelID, COALESCE(UdfTextIndex, 1));
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE udftext SET
        ParcelID = COALESCE(ParcelID, udftext.ParcelID),
        UdfTextIndex = COALESCE(UdfTextIndex, udftext.UdfTextIndex),
        UDFText00 = COALESCE(UDFText00, udftext.UDFText00),
        UDFText01 = COALESCE(UDFText01, udftext.UDFText01),
        UDFText02 = COALESCE(UDFText02, udftext.UDFText02),
        UDFText03 = COALESCE(UDFText03, udftext.UDFText03),
        UDFText04 = COALESCE(UDFText04, udftext.UDFText04),
        UDFText05 = COALESCE(UDFText05, udftext.UDFText05),
        UDFText06 = COALESCE(UDFText06, udftext.UDFText06),
        UDFText07 = COALESCE(UDFText07, udftext.UDFText07),
        UDFText08 = COALESCE(UDFText08, udftext.UDFText08),
        UDFText09 = COALESCE(UDFText09, udftext.UDFText09),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), udftext.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW())
    WHERE udftext.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS UdfNumb_Upsert;
DELIMITER //
CREATE PROCEDURE UdfNumb_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN UdfNumbIndex INT,
    IN UDFNumb00 VARCHAR(64),
    IN UDFNumb01 VARCHAR(64),
    IN UDFNumb02 VARCHAR(64),
    IN UDFNumb03 VARCHAR(64),
    IN UDFNumb04 VARCHAR(64),
    IN UDFNumb05 VARCHAR(64),
    IN UDFNumb06 VARCHAR(64),
    IN UDFNumb07 VARCHAR(64),
    IN UDFNumb08 VARCHAR(64),
    IN UDFNumb09 VARCHAR(64),
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT udfnumb.ID FROM udfnumb WHERE udfnumb.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(udfnumb.ID) FROM udfnumb WHERE udfnumb.ParcelID = ParcelID AND udfnumb.UdfNumbIndex = COALESCE(UdfNumbIndex, 1));
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO udfnumb (ParcelID, UdfNumbIndex) VALUES (ParcelID, COALESCE(UdfNumbIndex, 1));
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE udfnumb SET
        ParcelID = COALESCE(ParcelID, udfnumb.ParcelID),
        UdfNumbIndex = COALESCE(UdfNumbIndex, udfnumb.UdfNumbIndex),
        UDFNumb00 = COALESCE(Value_ToNumber(UDFNumb00), udfnumb.UDFNumb00),
        UDFNumb01 = COALESCE(Value_ToNumber(UDFNumb01), udfnumb.UDFNumb01),
        UDFNumb02 = COALESCE(Value_ToNumber(UDFNumb02), udfnumb.UDFNumb02),
        UDFNumb03 = COALESCE(Value_ToNumber(UDFNumb03), udfnumb.UDFNumb03),
        UDFNumb04 = COALESCE(Value_ToNumber(UDFNumb04), udfnumb.UDFNumb04),
        UDFNumb05 = COALESCE(Value_ToNumber(UDFNumb05), udfnumb.UDFNumb05),
        UDFNumb06 = COALESCE(Value_ToNumber(UDFNumb06), udfnumb.UDFNumb06),
        UDFNumb07 = COALESCE(Value_ToNumber(UDFNumb07), udfnumb.UDFNumb07),
        UDFNumb08 = COALESCE(Value_ToNumber(UDFNumb08), udfnumb.UDFNumb08),
        UDFNumb09 = COALESCE(Value_ToNumber(UDFNumb09), udfnumb.UDFNumb09),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), udfnumb.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW())
    WHERE udfnumb.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS UdfDate_Upsert;
DELIMITER //
CREATE PROCEDURE UdfDate_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN UdfDateIndex INT,
    IN UDFDate00 VARCHAR(64),
    IN UDFDate01 VARCHAR(64),
    IN UDFDate02 VARCHAR(64),
    IN UDFDate03 VARCHAR(64),
    IN UDFDate04 VARCHAR(64),
    IN UDFDate05 VARCHAR(64),
    IN UDFDate06 VARCHAR(64),
    IN UDFDate07 VARCHAR(64),
    IN UDFDate08 VARCHAR(64),
    IN UDFDate09 VARCHAR(64),
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT udfdate.ID FROM udfdate WHERE udfdate.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(udfdate.ID) FROM udfdate WHERE udfdate.ParcelID = ParcelID AND udfdate.UdfDateIndex = COALESCE(UdfDateIndex, 1));
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO udfdate (ParcelID, UdfDateIndex) VALUES (ParcelID, COALESCE(UdfDateIndex, 1));
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE udfdate SET
        ParcelID = COALESCE(ParcelID, udfdate.ParcelID),
        UdfDateIndex = COALESCE(UdfDateIndex, udfdate.UdfDateIndex),
        UDFDate00 = COALESCE(Value_ToDate(UDFDate00), udfdate.UDFDate00),
        UDFDate01 = COALESCE(Value_ToDate(UDFDate01), udfdate.UDFDate01),
        UDFDate02 = COALESCE(Value_ToDate(UDFDate02), udfdate.UDFDate02),
        UDFDate03 = COALESCE(Value_ToDate(UDFDate03), udfdate.UDFDate03),
        UDFDate04 = COALESCE(Value_ToDate(UDFDate04), udfdate.UDFDate04),
        UDFDate05 = COALESCE(Value_ToDate(UDFDate05), udfdate.UDFDate05),
        UDFDate06 = COALESCE(Value_ToDate(UDFDate06), udfdate.UDFDate06),
        UDFDate07 = COALESCE(Value_ToDate(UDFDate07), udfdate.UDFDate07),
        UDFDate08 = COALESCE(Value_ToDate(UDFDate08), udfdate.UDFDate08),
        UDFDate09 = COALESCE(Value_ToDate(UDFDate09), udfdate.UDFDate09),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), udfdate.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW())
    WHERE udfdate.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS Improv_Upsert;
DELIMITER //
CREATE PROCEDURE Improv_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN MultifamilyGBA VARCHAR(64),
    IN MultifamilyRA VARCHAR(64),
    IN OfficeGBA VARCHAR(64),
    IN OfficeRA VARCHAR(64),
    IN RetailGBA VARCHAR(64),
    IN RetailGLA VARCHAR(64),
    IN IndustrialGBA VARCHAR(64),
    IN IndustrialRA VARCHAR(64),
    IN OtherGBA VARCHAR(64),
    IN OtherRA VARCHAR(64),
    IN GBA VARCHAR(64),
    IN RentableArea VARCHAR(64),
    IN ResidentialGLA VARCHAR(64),
    IN SourceForSfArea VARCHAR(255),
    IN PercentOffice VARCHAR(64),
    IN LandToBuildingRatio VARCHAR(64),
    IN NoOfBuildings VARCHAR(64),
    IN NoOfStories VARCHAR(64),
    IN NoOfUnits VARCHAR(64),
    IN NoOfMultifamilyUnits VARCHAR(64),
    IN NoOfOfficeUnits VARCHAR(64),
    IN NoOfRetailUnits VARCHAR(64),
    IN NoOfIndustrialUnits VARCHAR(64),
    IN NoOfOtherUnits VARCHAR(64),
    IN NoOfMultifamilyRooms VARCHAR(64),
    IN NoOfRooms VARCHAR(64),
    IN NoOfBeds VARCHAR(64),
    IN NoOfSeats VARCHAR(64),
    IN NoOfMultifamilyBedrooms VARCHAR(64),
    IN NoOfBedrooms VARCHAR(64),
    IN NoOfBathrooms VARCHAR(64),
    IN Construction VARCHAR(255),
    IN BuildingClass VARCHAR(255),
    IN Quality VARCHAR(255),
    IN `Condition` VARCHAR(255),
    IN DesignAppeal VARCHAR(255),
    IN MultifamilyAmenities VARCHAR(255),
    IN DeferredMaintance VARCHAR(255),
    IN YearBuilt VARCHAR(255),
    IN TenantImprovements VARCHAR(255),
    IN Renovations VARCHAR(255),
    IN EffectiveAge VARCHAR(64),
    IN TotalEconomicLife VARCHAR(64),
    IN RemainingEconomicLife VARCHAR(64),
    IN CeilingHeight VARCHAR(255),
    IN ColumnSpacing VARCHAR(255),
    IN TypicalBayDepth VARCHAR(64),
    IN RoofType VARCHAR(255),
    IN RoofCover VARCHAR(255),
    IN Heating VARCHAR(255),
    IN Cooling VARCHAR(255),
    IN NoOfTruckDoors VARCHAR(64),
    IN NoOfTruckDoorsWithLevelers VARCHAR(64),
    IN NoOfElevators VARCHAR(64),
    IN NoOfEscalators VARCHAR(64),
    IN Sprinklers VARCHAR(255),
    IN BasementSize VARCHAR(64),
    IN BasementUseAndFinish VARCHAR(255),
    IN FireplaceOrWoodstove VARCHAR(255),
    IN PorchOrDeck VARCHAR(255),
    IN Docks VARCHAR(255),
    IN Landscaping VARCHAR(255),
    IN AncillaryBuildings VARCHAR(255),
    IN Garage VARCHAR(255),
    IN ResidentialDesign VARCHAR(255),
    IN ResidentialAmenities VARCHAR(255),
    IN Parking VARCHAR(64),
    IN ParkingAdequacy VARCHAR(255),
    IN FfandE VARCHAR(255),
    IN ImprovmentComments TEXT,
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64),
    IN Features VARCHAR(255),
    IN Amenities VARCHAR(255),
    IN YearBuiltNumeric VARCHAR(64),
    IN PercentRetail VARCHAR(64),
    IN ParkingRatioGBA VARCHAR(64),
    IN ParkingRatioRA VARCHAR(64),
    IN ParkingRatioUnit VARCHAR(64),
    IN ADR VARCHAR(64),
    IN RevPAR VARCHAR(64),
    IN LHOccupancy VARCHAR(64),
    IN NoOfMFBathrooms VARCHAR(64),
    IN UsableArea VARCHAR(64),
    IN LoadFactor VARCHAR(64),
    IN PerimeterSF VARCHAR(64),
    IN ConstructionClassId VARCHAR(64),
    IN ConstructionClass VARCHAR(255),
    IN NoOfSpaces VARCHAR(64),
    IN PercentOfficeRA VARCHAR(64),
    IN ProductSegment VARCHAR(255),
    IN ProductSegmentId VARCHAR(64),
    IN GBAMultiFamilyMeters VARCHAR(64),
    IN GBAOfficeMeters VARCHAR(64),
    IN GBARetailMeters VARCHAR(64),
    IN GBAIndustrialMeters VARCHAR(64),
    IN GBAOtherMeters VARCHAR(64),
    IN GBATotalMeters VARCHAR(64),
    IN RAMultiFamilyMeters VARCHAR(64),
    IN RAOfficeMeters VARCHAR(64),
    IN RARetailMeters VARCHAR(64),
    IN RAIndustrialMeters VARCHAR(64),
    IN RAOtherMeters VARCHAR(64),
    IN RATotalMeters VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT improv.ID FROM improv WHERE improv.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(improv.ID) FROM improv WHERE improv.ParcelID = ParcelID);
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO improv (ParcelID) VALUES (ParcelID);
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE improv SET
        ParcelID = COALESCE(ParcelID, improv.ParcelID),
        MultifamilyGBA = COALESCE(Value_ToNumber(MultifamilyGBA), improv.MultifamilyGBA),
        MultifamilyRA = COALESCE(Value_ToNumber(MultifamilyRA), improv.MultifamilyRA),
        OfficeGBA = COALESCE(Value_ToNumber(OfficeGBA), improv.OfficeGBA),
        OfficeRA = COALESCE(Value_ToNumber(OfficeRA), improv.OfficeRA),
        RetailGBA = COALESCE(Value_ToNumber(RetailGBA), improv.RetailGBA),
        RetailGLA = COALESCE(Value_ToNumber(RetailGLA), improv.RetailGLA),
        IndustrialGBA = COALESCE(Value_ToNumber(IndustrialGBA), improv.IndustrialGBA),
        IndustrialRA = COALESCE(Value_ToNumber(IndustrialRA), improv.IndustrialRA),
        OtherGBA = COALESCE(Value_ToNumber(OtherGBA), improv.OtherGBA),
        OtherRA = COALESCE(Value_ToNumber(OtherRA), improv.OtherRA),
        GBA = COALESCE(Value_ToNumber(GBA), improv.GBA),
        RentableArea = COALESCE(Value_ToNumber(RentableArea), improv.RentableArea),
        ResidentialGLA = COALESCE(Value_ToNumber(ResidentialGLA), improv.ResidentialGLA),
        SourceForSfArea = COALESCE(SourceForSfArea, improv.SourceForSfArea),
        PercentOffice = COALESCE(Value_ToNumber(PercentOffice), improv.PercentOffice),
        LandToBuildingRatio = COALESCE(Value_ToNumber(LandToBuildingRatio), improv.LandToBuildingRatio),
        NoOfBuildings = COALESCE(ROUND(Value_ToNumber(NoOfBuildings)), improv.NoOfBuildings),
        NoOfStories = COALESCE(ROUND(Value_ToNumber(NoOfStories)), improv.NoOfStories),
        NoOfUnits = COALESCE(ROUND(Value_ToNumber(NoOfUnits)), improv.NoOfUnits),
        NoOfMultifamilyUnits = COALESCE(ROUND(Value_ToNumber(NoOfMultifamilyUnits)), improv.NoOfMultifamilyUnits),
        NoOfOfficeUnits = COALESCE(ROUND(Value_ToNumber(NoOfOfficeUnits)), improv.NoOfOfficeUnits),
        NoOfRetailUnits = COALESCE(ROUND(Value_ToNumber(NoOfRetailUnits)), improv.NoOfRetailUnits),
        NoOfIndustrialUnits = COALESCE(ROUND(Value_ToNumber(NoOfIndustrialUnits)), improv.NoOfIndustrialUnits),
        NoOfOtherUnits = COALESCE(ROUND(Value_ToNumber(NoOfOtherUnits)), improv.NoOfOtherUnits),
        NoOfMultifamilyRooms = COALESCE(ROUND(Value_ToNumber(NoOfMultifamilyRooms)), improv.NoOfMultifamilyRooms),
        NoOfRooms = COALESCE(ROUND(Value_ToNumber(NoOfRooms)), improv.NoOfRooms),
        NoOfBeds = COALESCE(ROUND(Value_ToNumber(NoOfBeds)), improv.NoOfBeds),
        NoOfSeats = COALESCE(ROUND(Value_ToNumber(NoOfSeats)), improv.NoOfSeats),
        NoOfMultifamilyBedrooms = COALESCE(ROUND(Value_ToNumber(NoOfMultifamilyBedrooms)), improv.NoOfMultifamilyBedrooms),
        NoOfBedrooms = COALESCE(ROUND(Value_ToNumber(NoOfBedrooms)), improv.NoOfBedrooms),
        NoOfBathrooms = COALESCE(Value_ToNumber(NoOfBathrooms), improv.NoOfBathrooms),
        Construction = COALESCE(Construction, improv.Construction),
        BuildingClass = COALESCE(BuildingClass, improv.BuildingClass),
        Quality = COALESCE(Quality, improv.Quality),
        `Condition` = COALESCE(`Condition`, improv.`Condition`),
        DesignAppeal = COALESCE(DesignAppeal, improv.DesignAppeal),
        MultifamilyAmenities = COALESCE(MultifamilyAmenities, improv.MultifamilyAmenities),
        DeferredMaintance = COALESCE(DeferredMaintance, improv.DeferredMaintance),
        YearBuilt = COALESCE(YearBuilt, improv.YearBuilt),
        TenantImprovements = COALESCE(TenantImprovements, improv.TenantImprovements),
        Renovations = COALESCE(Renovations, improv.Renovations),
        EffectiveAge = COALESCE(ROUND(Value_ToNumber(EffectiveAge)), improv.EffectiveAge),
        TotalEconomicLife = COALESCE(ROUND(Value_ToNumber(TotalEconomicLife)), improv.TotalEconomicLife),
        RemainingEconomicLife = COALESCE(Value_ToNumber(RemainingEconomicLife), improv.RemainingEconomicLife),
        CeilingHeight = COALESCE(CeilingHeight, improv.CeilingHeight),
        ColumnSpacing = COALESCE(ColumnSpacing, improv.ColumnSpacing),
        TypicalBayDepth = COALESCE(ROUND(Value_ToNumber(TypicalBayDepth)), improv.TypicalBayDepth),
        RoofType = COALESCE(RoofType, improv.RoofType),
        RoofCover = COALESCE(RoofCover, improv.RoofCover),
        Heating = COALESCE(Heating, improv.Heating),
        Cooling = COALESCE(Cooling, improv.Cooling),
        NoOfTruckDoors = COALESCE(ROUND(Value_ToNumber(NoOfTruckDoors)), improv.NoOfTruckDoors),
        NoOfTruckDoorsWithLevelers = COALESCE(ROUND(Value_ToNumber(NoOfTruckDoorsWithLevelers)), improv.NoOfTruckDoorsWithLevelers),
        NoOfElevators = COALESCE(ROUND(Value_ToNumber(NoOfElevators)), improv.NoOfElevators),
        NoOfEscalators = COALESCE(ROUND(Value_ToNumber(NoOfEscalators)), improv.NoOfEscalators),
        Sprinklers = COALESCE(Sprinklers, improv.Sprinklers),
        BasementSize = COALESCE(ROUND(Value_ToNumber(BasementSize)), improv.BasementSize),
        BasementUseAndFinish = COALESCE(BasementUseAndFinish, improv.BasementUseAndFinish),
        FireplaceOrWoodstove = COALESCE(FireplaceOrWoodstove, improv.FireplaceOrWoodstove),
        PorchOrDeck = COALESCE(PorchOrDeck, improv.PorchOrDeck),
        Docks = COALESCE(Docks, improv.Docks),
        Landscaping = COALESCE(Landscaping, improv.Landscaping),
        AncillaryBuildings = COALESCE(AncillaryBuildings, improv.AncillaryBuildings),
        Garage = COALESCE(Garage, improv.Garage),
        ResidentialDesign = COALESCE(ResidentialDesign, improv.ResidentialDesign),
        ResidentialAmenities = COALESCE(ResidentialAmenities, improv.ResidentialAmenities),
        Parking = COALESCE(ROUND(Value_ToNumber(Parking)), improv.Parking),
        ParkingAdequacy = COALESCE(ParkingAdequacy, improv.ParkingAdequacy),
        FfandE = COALESCE(FfandE, improv.FfandE),
        ImprovmentComments = COALESCE(ImprovmentComments, improv.ImprovmentComments),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), improv.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW()),
        Features = COALESCE(Features, improv.Features),
        Amenities = COALESCE(Amenities, improv.Amenities),
        YearBuiltNumeric = COALESCE(ROUND(Value_ToNumber(YearBuiltNumeric)), improv.YearBuiltNumeric),
        PercentRetail = COALESCE(Value_ToNumber(PercentRetail), improv.PercentRetail),
        ParkingRatioGBA = COALESCE(Value_ToNumber(ParkingRatioGBA), improv.ParkingRatioGBA),
        ParkingRatioRA = COALESCE(Value_ToNumber(ParkingRatioRA), improv.ParkingRatioRA),
        ParkingRatioUnit = COALESCE(Value_ToNumber(ParkingRatioUnit), improv.ParkingRatioUnit),
        ADR = COALESCE(Value_ToNumber(ADR), improv.ADR),
        RevPAR = COALESCE(Value_ToNumber(RevPAR), improv.RevPAR),
        LHOccupancy = COALESCE(Value_ToNumber(LHOccupancy), improv.LHOccupancy),
        NoOfMFBathrooms = COALESCE(Value_ToNumber(NoOfMFBathrooms), improv.NoOfMFBathrooms),
        UsableArea = COALESCE(Value_ToNumber(UsableArea), improv.UsableArea),
        LoadFactor = COALESCE(Value_ToNumber(LoadFactor), improv.LoadFactor),
        PerimeterSF = COALESCE(Value_ToNumber(PerimeterSF), improv.PerimeterSF),
        ConstructionClassId = COALESCE(ROUND(Value_ToNumber(ConstructionClassId)), improv.ConstructionClassId),
        ConstructionClass = COALESCE(ConstructionClass, improv.ConstructionClass),
        NoOfSpaces = COALESCE(ROUND(Value_ToNumber(NoOfSpaces)), improv.NoOfSpaces),
        PercentOfficeRA = COALESCE(Value_ToNumber(PercentOfficeRA), improv.PercentOfficeRA),
        ProductSegment = COALESCE(ProductSegment, improv.ProductSegment),
        ProductSegmentId = COALESCE(ROUND(Value_ToNumber(ProductSegmentId)), improv.ProductSegmentId),
        GBAMultiFamilyMeters = COALESCE(Value_ToNumber(GBAMultiFamilyMeters), improv.GBAMultiFamilyMeters),
        GBAOfficeMeters = COALESCE(Value_ToNumber(GBAOfficeMeters), improv.GBAOfficeMeters),
        GBARetailMeters = COALESCE(Value_ToNumber(GBARetailMeters), improv.GBARetailMeters),
        GBAIndustrialMeters = COALESCE(Value_ToNumber(GBAIndustrialMeters), improv.GBAIndustrialMeters),
        GBAOtherMeters = COALESCE(Value_ToNumber(GBAOtherMeters), improv.GBAOtherMeters),
        GBATotalMeters = COALESCE(Value_ToNumber(GBATotalMeters), improv.GBATotalMeters),
        RAMultiFamilyMeters = COALESCE(Value_ToNumber(RAMultiFamilyMeters), improv.RAMultiFamilyMeters),
        RAOfficeMeters = COALESCE(Value_ToNumber(RAOfficeMeters), improv.RAOfficeMeters),
        RARetailMeters = COALESCE(Value_ToNumber(RARetailMeters), improv.RARetailMeters),
        RAIndustrialMeters = COALESCE(Value_ToNumber(RAIndustrialMeters), improv.RAIndustrialMeters),
        RAOtherMeters = COALESCE(Value_ToNumber(RAOtherMeters), improv.RAOtherMeters),
        RATotalMeters = COALESCE(Value_ToNumber(RATotalMeters), improv.RATotalMeters)
    WHERE improv.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS SaleInfo_Upsert;
DELIMITER //
CREATE PROCEDURE SaleInfo_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN Grantor VARCHAR(255),
    IN Grantee VARCHAR(255),
    IN SaleDate VARCHAR(64),
    IN TransactionType VARCHAR(255),
    IN ConditionsOfSale VARCHAR(255),
    IN CurrentUse VARCHAR(255),
    IN ProposedUse VARCHAR(255),
    IN ImprovedTF VARCHAR(64),
    IN Price VARCHAR(64),
    IN PricePerAcre VARCHAR(64),
    IN PricePerLandSF VARCHAR(64),
    IN PricePerSF VARCHAR(64),
    IN PricePerUnit VARCHAR(64),
    IN PricePerLandUnit VARCHAR(64),
    IN EGIM VARCHAR(64),
    IN PGIM VARCHAR(64),
    IN NIM VARCHAR(64),
    IN CapRate VARCHAR(64),
    IN Financing VARCHAR(255),
    IN PropertyRights VARCHAR(255),
    IN DaysOnMarket VARCHAR(255),
    IN LegalDescription TEXT,
    IN AppraisalDate VARCHAR(64),
    IN AppraisedValue VARCHAR(64),
    IN SaleSupportingFiles VARCHAR(255),
    IN SaleNotes TEXT,
    IN SaleComments TEXT,
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64),
    IN BookPageOrRefDoc VARCHAR(255),
    IN IsHistory VARCHAR(64),
    IN PricePerRA VARCHAR(64),
    IN PricePerUsableLandSF VARCHAR(64),
    IN TOSCapRate VARCHAR(64),
    IN TOSVacancyRate VARCHAR(64),
    IN TOSOccupancyRate VARCHAR(64),
    IN TOSNumberOfTenants VARCHAR(64),
    IN TOSWeightedAverageLeaseTerm VARCHAR(64),
    IN TOSPricePerRSF VARCHAR(64),
    IN TOSPricePerUseableAcreLand VARCHAR(64),
    IN TOSPricePerUseableSFLand VARCHAR(64),
    IN DataSource VARCHAR(255),
    IN PricePerRoom VARCHAR(64),
    IN PricePerBed VARCHAR(64),
    IN PriceActual VARCHAR(64),
    IN PriceAdjustment VARCHAR(64),
    IN PricePerUsableAcre VARCHAR(64),
    IN SaleIndex INT,
    IN ActiveStatus VARCHAR(64),
    IN Confidential VARCHAR(64),
    IN IsDeleted VARCHAR(64),
    IN SI_VerificationDate VARCHAR(64),
    IN SI_VerificationSource VARCHAR(255),
    IN RecordingDate VARCHAR(64),
    IN TOSEGIM VARCHAR(64),
    IN AdjustmentComments TEXT,
    IN InternalComments TEXT,
    IN Improv_GBA VARCHAR(64),
    IN Improv_RentableArea VARCHAR(64),
    IN Improv_NoOfUnits VARCHAR(64),
    IN Improv_NoOfRooms VARCHAR(64),
    IN Improv_NoOfBeds VARCHAR(64),
    IN Site_LandSF VARCHAR(64),
    IN Site_Acres VARCHAR(64),
    IN Site_LandUnits VARCHAR(64),
    IN Site_UsableLandSF VARCHAR(64),
    IN Site_UsableAcres VARCHAR(64),
    IN IncExp_PGI VARCHAR(64),
    IN IncExp_NOI VARCHAR(64),
    IN IncExp_EGI VARCHAR(64),
    IN IsExcel VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT saleinfo.ID FROM saleinfo WHERE saleinfo.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(saleinfo.ID) FROM saleinfo WHERE saleinfo.ParcelID = ParcelID);
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO saleinfo (ParcelID) VALUES (ParcelID);
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE saleinfo SET
        ParcelID = COALESCE(ParcelID, saleinfo.ParcelID),
        Grantor = COALESCE(Grantor, saleinfo.Grantor),
        Grantee = COALESCE(Grantee, saleinfo.Grantee),
        SaleDate = COALESCE(Value_ToDate(SaleDate), saleinfo.SaleDate),
        TransactionType = COALESCE(TransactionType, saleinfo.TransactionType),
        ConditionsOfSale = COALESCE(ConditionsOfSale, saleinfo.ConditionsOfSale),
        CurrentUse = COALESCE(CurrentUse, saleinfo.CurrentUse),
        ProposedUse = COALESCE(ProposedUse, saleinfo.ProposedUse),
        ImprovedTF = COALESCE(Value_ToBool(ImprovedTF), saleinfo.ImprovedTF),
        Price = COALESCE(ROUND(Value_ToNumber(Price)), saleinfo.Price),
        PricePerAcre = COALESCE(Value_ToNumber(PricePerAcre), saleinfo.PricePerAcre),
        PricePerLandSF = COALESCE(Value_ToNumber(PricePerLandSF), saleinfo.PricePerLandSF),
        PricePerSF = COALESCE(Value_ToNumber(PricePerSF), saleinfo.PricePerSF),
        PricePerUnit = COALESCE(Value_ToNumber(PricePerUnit), saleinfo.PricePerUnit),
        PricePerLandUnit = COALESCE(Value_ToNumber(PricePerLandUnit), saleinfo.PricePerLandUnit),
        EGIM = COALESCE(Value_ToNumber(EGIM), saleinfo.EGIM),
        PGIM = COALESCE(Value_ToNumber(PGIM), saleinfo.PGIM),
        NIM = COALESCE(Value_ToNumber(NIM), saleinfo.NIM),
        CapRate = COALESCE(Value_ToNumber(CapRate), saleinfo.CapRate),
        Financing = COALESCE(Financing, saleinfo.Financing),
        PropertyRights = COALESCE(PropertyRights, saleinfo.PropertyRights),
        DaysOnMarket = COALESCE(DaysOnMarket, saleinfo.DaysOnMarket),
        LegalDescription = COALESCE(LegalDescription, saleinfo.LegalDescription),
        AppraisalDate = COALESCE(Value_ToDate(AppraisalDate), saleinfo.AppraisalDate),
        AppraisedValue = COALESCE(ROUND(Value_ToNumber(AppraisedValue)), saleinfo.AppraisedValue),
        SaleSupportingFiles = COALESCE(SaleSupportingFiles, saleinfo.SaleSupportingFiles),
        SaleNotes = COALESCE(SaleNotes, saleinfo.SaleNotes),
        SaleComments = COALESCE(SaleComments, saleinfo.SaleComments),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), saleinfo.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW()),
        BookPageOrRefDoc = COALESCE(BookPageOrRefDoc, saleinfo.BookPageOrRefDoc),
        IsHistory = COALESCE(Value_ToBool(IsHistory), saleinfo.IsHistory),
        PricePerRA = COALESCE(Value_ToNumber(PricePerRA), saleinfo.PricePerRA),
        PricePerUsableLandSF = COALESCE(Value_ToNumber(PricePerUsableLandSF), saleinfo.PricePerUsableLandSF),
        TOSCapRate = COALESCE(Value_ToNumber(TOSCapRate), saleinfo.TOSCapRate),
        TOSVacancyRate = COALESCE(Value_ToNumber(TOSVacancyRate), saleinfo.TOSVacancyRate),
        TOSOccupancyRate = COALESCE(Value_ToNumber(TOSOccupancyRate), saleinfo.TOSOccupancyRate),
        TOSNumberOfTenants = COALESCE(ROUND(Value_ToNumber(TOSNumberOfTenants)), saleinfo.TOSNumberOfTenants),
        TOSWeightedAverageLeaseTerm = COALESCE(Value_ToNumber(TOSWeightedAverageLeaseTerm), saleinfo.TOSWeightedAverageLeaseTerm),
        TOSPricePerRSF = COALESCE(Value_ToNumber(TOSPricePerRSF), saleinfo.TOSPricePerRSF),
        TOSPricePerUseableAcreLand = COALESCE(Value_ToNumber(TOSPricePerUseableAcreLand), saleinfo.TOSPricePerUseableAcreLand),
        TOSPricePerUseableSFLand = COALESCE(Value_ToNumber(TOSPricePerUseableSFLand), saleinfo.TOSPricePerUseableSFLand),
        DataSource = COALESCE(DataSource, saleinfo.DataSource),
        PricePerRoom = COALESCE(Value_ToNumber(PricePerRoom), saleinfo.PricePerRoom),
        PricePerBed = COALESCE(Value_ToNumber(PricePerBed), saleinfo.PricePerBed),
        PriceActual = COALESCE(Value_ToNumber(PriceActual), saleinfo.PriceActual),
        PriceAdjustment = COALESCE(Value_ToNumber(PriceAdjustment), saleinfo.PriceAdjustment),
        PricePerUsableAcre = COALESCE(Value_ToNumber(PricePerUsableAcre), saleinfo.PricePerUsableAcre),
        SaleIndex = COALESCE(SaleIndex, saleinfo.SaleIndex),
        ActiveStatus = COALESCE(Value_ToBool(ActiveStatus), saleinfo.ActiveStatus),
        Confidential = COALESCE(Value_ToBool(Confidential), saleinfo.Confidential),
        IsDeleted = COALESCE(Value_ToBool(IsDeleted), saleinfo.IsDeleted),
        SI_VerificationDate = COALESCE(Value_ToDate(SI_VerificationDate), saleinfo.SI_VerificationDate),
        SI_VerificationSource = COALESCE(SI_VerificationSource, saleinfo.SI_VerificationSource),
        RecordingDate = COALESCE(Value_ToDate(RecordingDate), saleinfo.RecordingDate),
        TOSEGIM = COALESCE(Value_ToNumber(TOSEGIM), saleinfo.TOSEGIM),
        AdjustmentComments = COALESCE(AdjustmentComments, saleinfo.AdjustmentComments),
        InternalComments = COALESCE(InternalComments, saleinfo.InternalComments),
        Improv_GBA = COALESCE(Value_ToNumber(Improv_GBA), saleinfo.Improv_GBA),
        Improv_RentableArea = COALESCE(Value_ToNumber(Improv_RentableArea), saleinfo.Improv_RentableArea),
        Improv_NoOfUnits = COALESCE(ROUND(Value_ToNumber(Improv_NoOfUnits)), saleinfo.Improv_NoOfUnits),
        Improv_NoOfRooms = COALESCE(ROUND(Value_ToNumber(Improv_NoOfRooms)), saleinfo.Improv_NoOfRooms),
        Improv_NoOfBeds = COALESCE(ROUND(Value_ToNumber(Improv_NoOfBeds)), saleinfo.Improv_NoOfBeds),
        Site_LandSF = COALESCE(Value_ToNumber(Site_LandSF), saleinfo.Site_LandSF),
        Site_Acres = COALESCE(Value_ToNumber(Site_Acres), saleinfo.Site_Acres),
        Site_LandUnits = COALESCE(ROUND(Value_ToNumber(Site_LandUnits)), saleinfo.Site_LandUnits),
        Site_UsableLandSF = COALESCE(Value_ToNumber(Site_UsableLandSF), saleinfo.Site_UsableLandSF),
        Site_UsableAcres = COALESCE(Value_ToNumber(Site_UsableAcres), saleinfo.Site_UsableAcres),
        IncExp_PGI = COALESCE(Value_ToNumber(IncExp_PGI), saleinfo.IncExp_PGI),
        IncExp_NOI = COALESCE(Value_ToNumber(IncExp_NOI), saleinfo.IncExp_NOI),
        IncExp_EGI = COALESCE(Value_ToNumber(IncExp_EGI), saleinfo.IncExp_EGI),
        IsExcel = COALESCE(Value_ToBool(IsExcel), saleinfo.IsExcel)
    WHERE saleinfo.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

DROP PROCEDURE IF EXISTS MFLeaseSum_Upsert;
DELIMITER //
CREATE PROCEDURE MFLeaseSum_Upsert(
    IN ID INT,
    IN ParcelID INT,
    IN MFRentConcessions VARCHAR(255),
    IN UtilitiesPaidByOwner VARCHAR(255),
    IN MFLeaseSurveyDate VARCHAR(64),
    IN MFRentPerSFMin VARCHAR(64),
    IN MFRentPerSFMax VARCHAR(64),
    IN MFRentPerSfPerMoMin VARCHAR(64),
    IN MFRentPerSfPerMoMax VARCHAR(64),
    IN MFRentType VARCHAR(255),
    IN MFBRMin VARCHAR(64),
    IN MFBRMax VARCHAR(64),
    IN MFSizeSFMin VARCHAR(64),
    IN MFSizeSFMax VARCHAR(64),
    IN ProjectStyle VARCHAR(255),
    IN ProjectAmenities VARCHAR(255),
    IN MFAmenities VARCHAR(255),
    IN MFSourceNotes TEXT,
    IN MFLeaseNotes TEXT,
    IN MFLeaseComments TEXT,
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64),
    IN VacancyRate VARCHAR(64),
    IN AvgMFUnitSize VARCHAR(64),
    IN MFSurveyedUnitCountTotal VARCHAR(64),
    IN MFGarageFeeMonthly VARCHAR(64),
    IN MFCarportFeeMonthly VARCHAR(64),
    IN MFVacantUnitsCount VARCHAR(64),
    IN SHCareTypeComments TEXT,
    IN SHPayorMedicaidPercentage VARCHAR(64),
    IN SHPayorMedicarePercentage VARCHAR(64),
    IN SHPayorPrivatePayPercentage VARCHAR(64),
    IN SHPayorVAPercentage VARCHAR(64),
    IN SHPayorOtherPercentage VARCHAR(64),
    IN SHALUnitCount VARCHAR(64),
    IN SHALOccupancyPercentage VARCHAR(64),
    IN SHALEntryFee VARCHAR(64),
    IN SHALCommunityFee VARCHAR(64),
    IN SHALSecondPersonFeeMonthly VARCHAR(64),
    IN SHILUnitCount VARCHAR(64),
    IN SHILOccupancyPercentage VARCHAR(64),
    IN SHILEntryFee VARCHAR(64),
    IN SHILCommunityFee VARCHAR(64),
    IN SHILSecondPersonFeeMonthly VARCHAR(64),
    IN SHSNUnitCount VARCHAR(64),
    IN SHSNOccupancyPercentage VARCHAR(64),
    IN SHSNEntryFee VARCHAR(64),
    IN SHSNCommunityFee VARCHAR(64),
    IN SHSNSecondPersonFeeMonthly VARCHAR(64),
    IN SHMCUnitCount VARCHAR(64),
    IN SHMCOccupancyPercentage VARCHAR(64),
    IN SHMCEntryFee VARCHAR(64),
    IN SHMCCommunityFee VARCHAR(64),
    IN SHMCSecondPersonFeeMonthly VARCHAR(64),
    IN SHOtherUnitCount VARCHAR(64),
    IN SHOtherOccupancyPercentage VARCHAR(64),
    IN SHOtherEntryFee VARCHAR(64),
    IN SHOtherCommunityFee VARCHAR(64),
    IN SHOtherSecondPersonFeeMonthly VARCHAR(64),
    IN StorageFee VARCHAR(64),
    IN InstanceName VARCHAR(255),
    IN RentRollYear VARCHAR(64),
    IN ActiveStatus VARCHAR(64),
    IN isDeleted VARCHAR(64),
    IN MFTotalAnnualRent VARCHAR(64),
    IN MFTotalRentPerMonth VARCHAR(64),
    IN MFWeightedAvgRentPerSFPerMo VARCHAR(64),
    IN MFWeightedAvgRentPerUnit VARCHAR(64),
    IN MFWeightedAvgRentPerSFPerYear VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    SET _RowID = (SELECT mfleasesum.ID FROM mfleasesum WHERE mfleasesum.ID = ID);
    IF _RowID IS NULL THEN
        SET _RowID = (SELECT MAX(mfleasesum.ID) FROM mfleasesum WHERE mfleasesum.ParcelID = ParcelID);
    END IF;
    IF _RowID IS NULL THEN
        INSERT INTO mfleasesum (ParcelID) VALUES (ParcelID);
        SET _RowID = LAST_INSERT_ID();
    END IF;
    UPDATE mfleasesum SET
        ParcelID = COALESCE(ParcelID, mfleasesum.ParcelID),
        MFRentConcessions = COALESCE(MFRentConcessions, mfleasesum.MFRentConcessions),
        UtilitiesPaidByOwner = COALESCE(UtilitiesPaidByOwner, mfleasesum.UtilitiesPaidByOwner),
        MFLeaseSurveyDate = COALESCE(Value_ToDate(MFLeaseSurveyDate), mfleasesum.MFLeaseSurveyDate),
        MFRentPerSFMin = COALESCE(Value_ToNumber(MFRentPerSFMin), mfleasesum.MFRentPerSFMin),
        MFRentPerSFMax = COALESCE(Value_ToNumber(MFRentPerSFMax), mfleasesum.MFRentPerSFMax),
        MFRentPerSfPerMoMin = COALESCE(Value_ToNumber(MFRentPerSfPerMoMin), mfleasesum.MFRentPerSfPerMoMin),
        MFRentPerSfPerMoMax = COALESCE(Value_ToNumber(MFRentPerSfPerMoMax), mfleasesum.MFRentPerSfPerMoMax),
        MFRentType = COALESCE(MFRentType, mfleasesum.MFRentType),
        MFBRMin = COALESCE(ROUND(Value_ToNumber(MFBRMin)), mfleasesum.MFBRMin),
        MFBRMax = COALESCE(ROUND(Value_ToNumber(MFBRMax)), mfleasesum.MFBRMax),
        MFSizeSFMin = COALESCE(ROUND(Value_ToNumber(MFSizeSFMin)), mfleasesum.MFSizeSFMin),
        MFSizeSFMax = COALESCE(ROUND(Value_ToNumber(MFSizeSFMax)), mfleasesum.MFSizeSFMax),
        ProjectStyle = COALESCE(ProjectStyle, mfleasesum.ProjectStyle),
        ProjectAmenities = COALESCE(ProjectAmenities, mfleasesum.ProjectAmenities),
        MFAmenities = COALESCE(MFAmenities, mfleasesum.MFAmenities),
        MFSourceNotes = COALESCE(MFSourceNotes, mfleasesum.MFSourceNotes),
        MFLeaseNotes = COALESCE(MFLeaseNotes, mfleasesum.MFLeaseNotes),
        MFLeaseComments = COALESCE(MFLeaseComments, mfleasesum.MFLeaseComments),
        Editor = COALESCE(ROUND(Value_ToNumber(Editor)), mfleasesum.Editor),
        LastModified = COALESCE(Value_ToDate(LastModified), NOW()),
        VacancyRate = COALESCE(Value_ToNumber(VacancyRate), mfleasesum.VacancyRate),
        AvgMFUnitSize = COALESCE(Value_ToNumber(AvgMFUnitSize), mfleasesum.AvgMFUnitSize),
        MFSurveyedUnitCountTotal = COALESCE(ROUND(Value_ToNumber(MFSurveyedUnitCountTotal)), mfleasesum.MFSurveyedUnitCountTotal),
        MFGarageFeeMonthly = COALESCE(Value_ToNumber(MFGarageFeeMonthly), mfleasesum.MFGarageFeeMonthly),
        MFCarportFeeMonthly = COALESCE(Value_ToNumber(MFCarportFeeMonthly), mfleasesum.MFCarportFeeMonthly),
        MFVacantUnitsCount = COALESCE(ROUND(Value_ToNumber(MFVacantUnitsCount)), mfleasesum.MFVacantUnitsCount),
        SHCareTypeComments = COALESCE(SHCareTypeComments, mfleasesum.SHCareTypeComments),
        SHPayorMedicaidPercentage = COALESCE(Value_ToNumber(SHPayorMedicaidPercentage), mfleasesum.SHPayorMedicaidPercentage),
        SHPayorMedicarePercentage = COALESCE(Value_ToNumber(SHPayorMedicarePercentage), mfleasesum.SHPayorMedicarePercentage),
        SHPayorPrivatePayPercentage = COALESCE(Value_ToNumber(SHPayorPrivatePayPercentage), mfleasesum.SHPayorPrivatePayPercentage),
        SHPayorVAPercentage = COALESCE(Value_ToNumber(SHPayorVAPercentage), mfleasesum.SHPayorVAPercentage),
        SHPayorOtherPercentage = COALESCE(Value_ToNumber(SHPayorOtherPercentage), mfleasesum.SHPayorOtherPercentage),
        SHALUnitCount = COALESCE(ROUND(Value_ToNumber(SHALUnitCount)), mfleasesum.SHALUnitCount),
        SHALOccupancyPercentage = COALESCE(Value_ToNumber(SHALOccupancyPercentage), mfleasesum.SHALOccupancyPercentage),
        SHALEntryFee = COALESCE(Value_ToNumber(SHALEntryFee), mfleasesum.SHALEntryFee),
        SHALCommunityFee = COALESCE(Value_ToNumber(SHALCommunityFee), mfleasesum.SHALCommunityFee),
        SHALSecondPersonFeeMonthly = COALESCE(Value_ToNumber(SHALSecondPersonFeeMonthly), mfleasesum.SHALSecondPersonFeeMonthly),
        SHILUnitCount = COALESCE(ROUND(Value_ToNumber(SHILUnitCount)), mfleasesum.SHILUnitCount),
        SHILOccupancyPercentage = COALESCE(Value_ToNumber(SHILOccupancyPercentage), mfleasesum.SHILOccupancyPercentage),
        SHILEntryFee = COALESCE(Value_ToNumber(SHILEntryFee), mfleasesum.SHILEntryFee),
        SHILCommunityFee = COALESCE(Value_ToNumber(SHILCommunityFee), mfleasesum.SHILCommunityFee),
        SHILSecondPersonFeeMonthly = COALESCE(Value_ToNumber(SHILSecondPersonFeeMonthly), mfleasesum.SHILSecondPersonFeeMonthly),
        SHSNUnitCount = COALESCE(ROUND(Value_ToNumber(SHSNUnitCount)), mfleasesum.SHSNUnitCount),
        SHSNOccupancyPercentage = COALESCE(Value_ToNumber(SHSNOccupancyPercentage), mfleasesum.SHSNOccupancyPercentage),
        SHSNEntryFee = COALESCE(Value_ToNumber(SHSNEntryFee), mfleasesum.SHSNEntryFee),
        SHSNCommunityFee = COALESCE(Value_ToNumber(SHSNCommunityFee), mfleasesum.SHSNCommunityFee),
        SHSNSecondPersonFeeMonthly = COALESCE(Value_ToNumber(SHSNSecondPersonFeeMonthly), mfleasesum.SHSNSecondPersonFeeMonthly),
        SHMCUnitCount = COALESCE(ROUND(Value_ToNumber(SHMCUnitCount)), mfleasesum.SHMCUnitCount),
        SHMCOccupancyPercentage = COALESCE(Value_ToNumber(SHMCOccupancyPercentage), mfleasesum.SHMCOccupancyPercentage),
        SHMCEntryFee = COALESCE(Value_ToNumber(SHMCEntryFee), mfleasesum.SHMCEntryFee),
        SHMCCommunityFee = COALESCE(Value_ToNumber(SHMCCommunityFee), mfleasesum.SHMCCommunityFee),
        SHMCSecondPersonFeeMonthly = COALESCE(Value_ToNumber(SHMCSecondPersonFeeMonthly), mfleasesum.SHMCSecondPersonFeeMonthly),
        SHOtherUnitCount = COALESCE(ROUND(Value_ToNumber(SHOtherUnitCount)), mfleasesum.SHOtherUnitCount),
        SHOtherOccupancyPercentage = COALESCE(Value_ToNumber(SHOtherOccupancyPercentage), mfleasesum.SHOtherOccupancyPercentage),
        SHOtherEntryFee = COALESCE(Value_ToNumber(SHOtherEntryFee), mfleasesum.SHOtherEntryFee),
        SHOtherCommunityFee = COALESCE(Value_ToNumber(SHOtherCommunityFee), mfleasesum.SHOtherCommunityFee),
        SHOtherSecondPersonFeeMonthly = COALESCE(Value_ToNumber(SHOtherSecondPersonFeeMonthly), mfleasesum.SHOtherSecondPersonFeeMonthly),
        StorageFee = COALESCE(Value_ToNumber(StorageFee), mfleasesum.StorageFee),
        InstanceName = COALESCE(InstanceName, mfleasesum.InstanceName),
        RentRollYear = COALESCE(ROUND(Value_ToNumber(RentRollYear)), mfleasesum.RentRollYear),
        ActiveStatus = COALESCE(Value_ToBool(ActiveStatus), mfleasesum.ActiveStatus),
        isDeleted = COALESCE(Value_ToBool(isDeleted), mfleasesum.isDeleted),
        MFTotalAnnualRent = COALESCE(ROUND(Value_ToNumber(MFTotalAnnualRent)), mfleasesum.MFTotalAnnualRent),
        MFTotalRentPerMonth = COALESCE(ROUND(Value_ToNumber(MFTotalRentPerMonth)), mfleasesum.MFTotalRentPerMonth),
        MFWeightedAvgRentPerSFPerMo = COALESCE(Value_ToNumber(MFWeightedAvgRentPerSFPerMo), mfleasesum.MFWeightedAvgRentPerSFPerMo),
        MFWeightedAvgRentPerUnit = COALESCE(Value_ToNumber(MFWeightedAvgRentPerUnit), mfleasesum.MFWeightedAvgRentPerUnit),
        MFWeightedAvgRentPerSFPerYear = COALESCE(Value_ToNumber(MFWeightedAvgRentPerSFPerYear), mfleasesum.MFWeightedAvgRentPerSFPerYear)
    WHERE mfleasesum.ID = _RowID;
    SELECT _RowID AS ID;
END//
DELIMITER ;

-- Stores a user field (Add Field). A new one gets the next index of its value table (see
-- udfdictionary); DynamicView is then rebuilt so that the field shows there at once.
DROP PROCEDURE IF EXISTS UDFDictionary_Upsert;
DELIMITER //
CREATE PROCEDURE UDFDictionary_Upsert(
    IN ID INT,
    IN FieldName VARCHAR(255),
    IN FieldColumn VARCHAR(255),
    IN FieldIndex INT,
    IN FieldType VARCHAR(50),
    IN FieldMin VARCHAR(64),
    IN FieldMax VARCHAR(64),
    IN FieldFormat VARCHAR(100),
    IN FieldSetMask VARCHAR(20),
    IN FieldDescription TEXT,
    IN Editor VARCHAR(64),
    IN LastModified VARCHAR(64)
)
BEGIN
    DECLARE _RowID INT;
    DECLARE _Index INT;
    SET _RowID = (SELECT udfdictionary.ID FROM udfdictionary WHERE udfdictionary.ID = ID);
    IF _RowID IS NULL THEN
        IF EXISTS (SELECT 1 FROM fielddictionary WHERE fielddictionary.FieldColumn = TRIM(FieldColumn)) THEN
            SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The entered field label already exists, please change the field label.';
        END IF;
        SET _Index = (SELECT IFNULL(MAX(udfdictionary.FieldIndex), 0) + 1 FROM udfdictionary
                      WHERE Udf_TableName(udfdictionary.FieldType) = Udf_TableName(FieldType));
        INSERT INTO udfdictionary (FieldName, FieldColumn, FieldIndex, FieldType, FieldMin, FieldMax, FieldFormat,
                                   FieldSetMask, FieldDescription, Editor, LastModified)
        VALUES (FieldName, TRIM(FieldColumn), _Index, FieldType, FieldMin, FieldMax, FieldFormat,
                FieldSetMask, FieldDescription, ROUND(Value_ToNumber(Editor)), COALESCE(Value_ToDate(LastModified), NOW()));
        SET _RowID = LAST_INSERT_ID();
    ELSE
        UPDATE udfdictionary SET
            FieldName = COALESCE(FieldName, udfdictionary.FieldName),
            FieldColumn = COALESCE(TRIM(FieldColumn), udfdictionary.FieldColumn),
            FieldMin = COALESCE(FieldMin, udfdictionary.FieldMin),
            FieldMax = COALESCE(FieldMax, udfdictionary.FieldMax),
            FieldFormat = COALESCE(FieldFormat, udfdictionary.FieldFormat),
            FieldSetMask = COALESCE(FieldSetMask, udfdictionary.FieldSetMask),
            FieldDescription = COALESCE(FieldDescription, udfdictionary.FieldDescription),
            Editor = COALESCE(ROUND(Value_ToNumber(Editor)), udfdictionary.Editor),
            LastModified = COALESCE(Value_ToDate(LastModified), NOW())
        WHERE udfdictionary.ID = _RowID;
    END IF;
    CALL DynamicView_Build();
    SELECT _RowID AS ID;
END//
DELIMITER ;

-- The user-field rows of one parcel (or the row with this ID).
DROP PROCEDURE IF EXISTS UdfText_Get;
DELIMITER //
CREATE PROCEDURE UdfText_Get(IN ID INT, IN ParcelID INT, IN Editor VARCHAR(64), IN Filter VARCHAR(255))
BEGIN
    SELECT * FROM udftext
    WHERE (ID IS NULL OR udftext.ID = ID) AND (ParcelID IS NULL OR udftext.ParcelID = ParcelID)
    ORDER BY udftext.ParcelID, udftext.UdfTextIndex;
END//
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Field dictionary
-- ---------------------------------------------------------------------------------------------

-- Every field a map can target: the comps fields, then the user fields.
CREATE OR REPLACE VIEW fielddictionary AS
SELECT d.table_name, d.FieldName, d.FieldColumn, d.FieldType,
       0 AS udf_FieldIndex, 0 AS udf_RowIndex, 0 AS udf_ColumnIndex,
       d.field_visible, d.DisplayFormat, d.Data_Length, d.SortOrder
FROM dbfieldsdictionary d
UNION ALL
SELECT Udf_TableName(u.FieldType), u.FieldName, u.FieldColumn, u.FieldType,
       u.FieldIndex, (u.FieldIndex - 1) DIV 10 + 1, (u.FieldIndex - 1) MOD 10,
       1, IFNULL(u.FieldFormat, ''), IF(Udf_TableName(u.FieldType) = 'udftext', 255, 0), 100000 + u.ID
FROM udfdictionary u;

DROP PROCEDURE IF EXISTS DBFieldsDictionary_Get;
DELIMITER //
CREATE PROCEDURE DBFieldsDictionary_Get()
BEGIN
    SELECT table_name, FieldName, FieldColumn, FieldType, udf_FieldIndex, udf_RowIndex, udf_ColumnIndex,
           field_visible, DisplayFormat, Data_Length
    FROM fielddictionary
    ORDER BY SortOrder;
END//
DELIMITER ;

-- DynamicView: the parcel's ID and one column per visible field, named by its FieldColumn, taken
-- from the parcel, its latest row of each child table, and its user-field rows. Rebuilt from the
-- dictionary; a label used twice keeps its first field.
DROP PROCEDURE IF EXISTS DynamicView_Build;
DELIMITER //
CREATE PROCEDURE DynamicView_Build()
BEGIN
    DECLARE _Columns MEDIUMTEXT;
    DECLARE _Joins MEDIUMTEXT;
    SELECT GROUP_CONCAT(', ',
               IF(f.udf_RowIndex = 0,
                  CONCAT('`', f.table_name, '`.`', f.FieldName, '`'),
                  CONCAT('`', f.table_name, f.udf_RowIndex, '`.`',
                         ELT(FIELD(f.table_name, 'udftext', 'udfnumb', 'udfdate'), 'UDFText', 'UDFNumb', 'UDFDate'),
                         '0', f.udf_ColumnIndex, '`')),
               ' AS `', REPLACE(f.FieldColumn, '`', '``'), '`'
               ORDER BY f.SortOrder SEPARATOR '')
    INTO _Columns
    FROM fielddictionary f
    WHERE f.field_visible = 1 AND f.FieldColumn <> 'ID'
      AND NOT EXISTS (SELECT 1 FROM fielddictionary g
                      WHERE g.field_visible = 1 AND g.FieldColumn = f.FieldColumn AND g.SortOrder < f.SortOrder);
    SELECT GROUP_CONCAT(DISTINCT ' LEFT JOIN ', f.table_name, ' AS `', f.table_name, f.udf_RowIndex, '` ON `',
                        f.table_name, f.udf_RowIndex, '`.ParcelID = parcel.ID AND `', f.table_name, f.udf_RowIndex, '`.',
                        ELT(FIELD(f.table_name, 'udftext', 'udfnumb', 'udfdate'), 'UdfTextIndex', 'UdfNumbIndex', 'UdfDateIndex'),
                        ' = ', f.udf_RowIndex SEPARATOR '')
    INTO _Joins
    FROM fielddictionary f
    WHERE f.udf_RowIndex > 0;
    EXECUTE IMMEDIATE CONCAT('CREATE OR REPLACE VIEW DynamicView AS SELECT parcel.ID AS ID', IFNULL(_Columns, ''),

        ' FROM parcel',
        ' LEFT JOIN site ON site.ID = (SELECT MAX(x.ID) FROM site x WHERE x.ParcelID = parcel.ID)',
        ' LEFT JOIN improv ON improv.ID = (SELECT MAX(x.ID) FROM improv x WHERE x.ParcelID = parcel.ID)',
        ' LEFT JOIN saleinfo ON saleinfo.ID = (SELECT MAX(x.ID) FROM saleinfo x WHERE x.ParcelID = parcel.ID)',
        ' LEFT JOIN assessinfo ON assessinfo.ID = (SELECT MAX(x.ID) FROM assessinfo x WHERE x.ParcelID = parcel.ID)',
        ' LEFT JOIN mfleasesum ON mfleasesum.ID = (SELECT MAX(x.ID) FROM mfleasesum x WHERE x.ParcelID = parcel.ID)',
        ' LEFT JOIN commleasesum ON commleasesum.ID = (SELECT MAX(x.ID) FROM commleasesum x WHERE x.ParcelID = parcel.ID)',
        ' LEFT JOIN developmentcosts ON developmentcosts.ID = (SELECT MAX(x.ID) FROM developmentcosts x WHERE x.ParcelID = parcel.ID)',
        ' LEFT JOIN incexp ON incexp.ID = (SELECT MAX(x.ID) FROM incexp x WHERE x.ParcelID = parcel.ID)',
        ' LEFT JOIN imageweb ON imageweb.ID = (SELECT MAX(x.ID) FROM imageweb x WHERE x.ParcelID = parcel.ID)',
        IFNULL(_Joins, ''));
END//
DELIMITER ;

-- The comps fields: the columns of the comps tables that their writer takes (the parameters of
-- the table's upsert procedure; every column of site, which is written through its Dapper model).
-- FieldColumn is the column name in words ("CapRate" -> "Cap Rate"), or the name set below; the
-- hidden fields, which the code fills itself, are prefixed with their table ("Improv ID"), so that
-- every FieldColumn is distinct. A child table's ID then matches the column the duplicate query
-- gives it (improv.ID AS ImprovID ...).
CREATE TEMPORARY TABLE n1_comps_tables (table_name VARCHAR(64), TableLabel VARCHAR(64), TableOrder INT, ProcName VARCHAR(64));
INSERT INTO n1_comps_tables VALUES
    ('parcel', 'Parcel', 1, 'Parcel_Upsert'),
    ('site', 'Site', 2, NULL),
    ('improv', 'Improv', 3, 'Improv_Upsert'),
    ('saleinfo', 'SaleInfo', 4, 'SaleInfo_Upsert'),
    ('assessinfo', 'AssessInfo', 5, 'AssessInfo_Upsert'),
    ('mfleasesum', 'MFLeaseSum', 6, 'MFLeaseSum_Upsert'),
    ('commleasesum', 'CommLeaseSum', 7, 'CommLeaseSum_Upsert'),
    ('developmentcosts', 'DevelopmentCosts', 8, 'DevelopmentCosts_Upsert'),
    ('incexp', 'IncExp', 9, 'IncExp_Upsert'),
    ('imageweb', 'ImageWeb', 10, 'ImageWeb_Upsert');
CREATE TEMPORARY TABLE n1_parameters AS
SELECT SPECIFIC_NAME, PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE();
CREATE TEMPORARY TABLE n1_hidden_fields (table_name VARCHAR(64), FieldName VARCHAR(64));
INSERT INTO n1_hidden_fields VALUES
    ('*', 'ID'), ('*', 'ParcelID'), ('*', 'Editor'), ('*', 'LastModified'), ('*', 'IsDeleted'), ('*', 'ActiveStatus'),
    ('*', 'IsHistory'), ('*', 'TimeStamp'), ('*', 'AppraisalUsage'), ('*', 'ReadyForUse'), ('*', 'Archived'),
    ('*', 'LastEditor'), ('*', 'CreatedDate'), ('*', 'IsExcel'), ('*', 'ProductSegment'), ('*', 'ProductSegmentId'),
    ('*', 'Img'), ('site', 'CreatedBy');
CREATE TEMPORARY TABLE n1_field_columns (table_name VARCHAR(64), FieldName VARCHAR(64), FieldColumn VARCHAR(255));
INSERT INTO n1_field_columns VALUES
    ('parcel', 'Name', 'Property Name'), ('parcel', 'Lat', 'Latitude'), ('parcel', 'Lng', 'Longitude'),
    ('saleinfo', 'Price', 'Sale Price'), ('improv', 'FfandE', 'FF and E'),
    ('commleasesum', 'Escalations', 'Comm Lease Escalations');

INSERT IGNORE INTO dbfieldsdictionary (table_name, FieldName, FieldColumn, FieldType, field_visible, Data_Length, SortOrder)
SELECT f.table_name, f.FieldName,
       COALESCE(o.FieldColumn, IF(f.field_visible = 1 OR f.table_name = 'parcel', f.Words, CONCAT(f.TableLabel, ' ', f.Words))),
       f.FieldType, f.field_visible, f.Data_Length, f.SortOrder
FROM (
    SELECT t.table_name, t.TableLabel, c.COLUMN_NAME AS FieldName,
           REGEXP_REPLACE(REGEXP_REPLACE(REPLACE(c.COLUMN_NAME, '_', ' '),
                          '(?-i)([a-z0-9])([A-Z])', '\\1 \\2'), '(?-i)([A-Z])([A-Z][a-z])', '\\1 \\2') AS Words,
           IF(c.COLUMN_TYPE LIKE 'tinyint(1)%', 'bit', c.DATA_TYPE) AS FieldType,
           NOT EXISTS (SELECT 1 FROM n1_hidden_fields h
                       WHERE h.table_name IN ('*', t.table_name) AND h.FieldName = c.COLUMN_NAME) AS field_visible,
           IF(c.DATA_TYPE IN ('varchar', 'char'), c.CHARACTER_MAXIMUM_LENGTH, 0) AS Data_Length,
           t.TableOrder * 1000 + c.ORDINAL_POSITION AS SortOrder
    FROM information_schema.COLUMNS c
    JOIN n1_comps_tables t ON t.table_name = c.TABLE_NAME
    WHERE c.TABLE_SCHEMA = DATABASE()
      AND (t.ProcName IS NULL
           OR EXISTS (SELECT 1 FROM n1_parameters p WHERE p.SPECIFIC_NAME = t.ProcName AND p.PARAMETER_NAME = c.COLUMN_NAME))
) f
LEFT JOIN n1_field_columns o ON o.table_name = f.table_name AND o.FieldName = f.FieldName;

DROP TEMPORARY TABLE n1_comps_tables, n1_parameters, n1_hidden_fields, n1_field_columns;

CALL DynamicView_Build();
