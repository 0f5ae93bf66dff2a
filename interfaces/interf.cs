namespace interfaces
{
    public static class interf
    {
        /// <summary>
        /// Rows of Energy.BEE_operationHours, Building.BEE_Area and Building.BEE_BuildingInformation
        /// follow this order; BEE_strBuilding_T holds the names at the same ordinals.
        /// </summary>
        public enum BEE_Building_T
        {
            OfficeLarge_BT,
            MFHighRise_BT,
            OfficeSmall_BT,
            MFLowRise_BT,
            SingleFamilyHouse_BT,
            RetailStore_BT,
            NUM_BT,
        };

        public static string[] BEE_strBuilding_T = { "OfficeLarge", "MFHighRise", "OfficeSmall", "MFLowRise", "SingleFamilyHouse", "RetailStore" };

        /// <summary>
        /// The order in which Run reads the analysis option indices; BEE_strAnalysisOptionType and
        /// the rows of BEE_strAnalysisOptions follow it.
        /// </summary>
        public enum BEE_AnalysisOptionType_T
        {
            BEE_AO_Building_Type,
            BEE_AO_Country_Type,
            BEE_AO_Shape_Type,
            BEE_AO_DataLevel_Type,
            BEE_AO_EconomicLevel_Type,
            BEE_AO_OutputLevel_Type,
            BEE_AO_MeasureTable_Type,
            BEE_AO_ActualEnergy_Type,
            NUM_AO,
        };

        /// <summary>
        /// The country name is also the column of the electricity rate table.
        /// </summary>
        public static string[] BEE_strAnalysisOptionType = { "BuildingType", "Country", "Shape", "DataLevel", "EconomicLevel", "OutputLevel", "MeasureTable", "ActualEnergy" };

        public enum BEE_ClimateZone_T
        {
            Pittsburgh,
            BEE_SANFRANCISCO,
            NUM_CZ,
        };

        public enum BEE_PrototypeShape_T
        {
            Wing,
            NUM_PS,
        };

        public enum BEE_DataLevel_T
        {
            Level1_DL,
            NUM_DL,
        };

        public enum BEE_EconomicLevel_T
        {
            Measures_ECL,
            NUM_ECL,
        };

        public enum BEE_OutputLevel_T
        {
            RetrofitMeasures_OL,
            NUM_OL,
        };

        /// <summary>
        /// Indexes DmMeasure.MeasureTableType: "simple" and "full".
        /// </summary>
        public enum BEE_MeasureTable_T
        {
            Simple_MT,
            Full_MT,
            NUM_MT,
        };

        /// <summary>
        /// One row per BEE_AnalysisOptionType_T member; a caller passes one string of each row and
        /// its position becomes the option index. In the last row index 1 means metered energy is
        /// used.
        /// </summary>
        public static string[][] BEE_strAnalysisOptions = {
            BEE_strBuilding_T,
            new string[] { "Pittsburgh", "SanFrancisco" },
            new string[] { "Wing" },
            new string[] { "Level1" },
            new string[] { "Measures" },
            new string[] { "RetrofitMeasures" },
            new string[] { "simple", "full" },
            new string[] { "Modeled", "Metered" },
        };

        public enum BEE_Input_T
        {
            BIT_NUM,
            BIT_STR,
            NUM_BIT,
        };

        /// <summary>
        /// Input kind per Keyword.keyword_t member: numeric inputs are interpolated between the
        /// offered options, string inputs must match an option exactly.
        /// </summary>
        public static BEE_Input_T[] BEE_enumMeasureInputType = {
            BEE_Input_T.BIT_STR,    //KWT_030101
            BEE_Input_T.BIT_NUM,    //KWT_030102
            BEE_Input_T.BIT_NUM,    //KWT_030201
            BEE_Input_T.BIT_STR,    //KWT_030301
            BEE_Input_T.BIT_NUM,    //KWT_030302
            BEE_Input_T.BIT_NUM,    //KWT_030401
            BEE_Input_T.BIT_STR,    //KWT_030501
            BEE_Input_T.BIT_STR,    //KWT_030502
            BEE_Input_T.BIT_STR,    //KWT_030601
            BEE_Input_T.BIT_NUM,    //KWT_050101
            BEE_Input_T.BIT_NUM,    //KWT_050201
            BEE_Input_T.BIT_STR,    //KWT_050401
            BEE_Input_T.BIT_STR,    //KWT_050402
            BEE_Input_T.BIT_STR,    //KWT_050501
            BEE_Input_T.BIT_STR,    //KWT_060101
            BEE_Input_T.BIT_STR,    //KWT_060102
        };
    }
}
