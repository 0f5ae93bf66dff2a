/*
 * Describes a retrofit measure and the table layout it is read from. Static members give the
 * measure-group and measure table names, their header arrays, and the allowed strings for measure
 * type and input option type. The instance fields hold the values of one measure row. The enums
 * give each header's column position: measure_param_t follows MeasureTableHeaders in the same
 * order, so NUM_MPT equals its length, 23. measure_group_t does the same for the four group
 * headers. Both constructors leave every field at its default.
 */
using System.Collections.Generic;

namespace retrofit {
    public class DmMeasure {      
        public static string MeasureGroupTableName = "measuregroup";
        /// <summary>
        /// Same table name and headers as DmMeasureGroup declares, so both classes describe one
        /// table layout.
        /// </summary>
        public static string[] MeasureGroupTableHeaders = {"ID", "Code", "MeasureGroup", "MeasureGroup_CN" };

        public static string MeasureTableName = "measures";
        public static string[] MeasureTableType = { "simple", "full" };
        public static string[] MeasureTableHeaders = {"ID", "SubmeasureCode", "MeasureText", "BuildingType",
            "MeasureType", "OptionType", "InfluenceCategory", "ResultTable", "Preprocess", "LowCost", "Control",
            "Options", "Effects",  "CostType", "AppliedArea", "InitialCost", "MaterialCost", "LaborHour", "OMCost",
           "Description", "DescriptionCN", "MeasureTextCN", "OptionsCN" };

        /// <summary>
        /// Index order matches measure_t: 0 is "simulate" (Simulate_MOT), 1 is "empirical"
        /// (Empirical_MOT), and NUM_MOT is 2, the array length.
        /// </summary>
        public static string[] MeasureType = { "simulate", "empirical" };
        /// <summary>
        /// Index order matches input_option_t: "continuous" at 0, "list" at 1.
        /// </summary>
        public static string[] InputOptionType = { "continuous","list" };

        public int dm_id;
        public string dm_code;
        public string dm_text;
        public List<string> dm_buildingType;
        public string dm_measureType;
        public string dm_optionType;
        public List<string> dm_influEnergy;
        public string dm_resultTable;
        public List<string> dm_options;
        public List<string> dm_effects;
        public string dm_description;
        public string dm_descriptionCN;
        public string dm_textCN;
        public List<string> dm_optionsCN;

        public int dm_control;
        public int dm_lowCost;
        public string dm_costType;
        public string dm_appliedArea;
        public string dm_initiCost;
        public List<string> dm_materialCost;
        public string dm_laborHour;
        public string dm_omCost;

        public enum measure_group_t
        {
            ID_MGT = 0,
            Code_MGT,
            MeasureGroup_MGT,
            MeasureGroupCN_MGT,            
            NUM_MGT
        }

        public enum measure_param_t
        {
            ID_MPT = 0,
            SubMeasureCode_MPT,
            MeasureText_MPT,
            BuildingType_MPT,
            MeasureType_MPT,
            OptionType_MPT,
            InfluenceCategory_MPT,
            ResultTable_MPT,
            PreProcess_MPT,
            LowNoCost_MPT,
            Control_MPT,
            Options_MPT,
            Effects_MPT,
            CostType_MPT,
            AppliedArea_MPT,
            InitialCost_MPT,
            MaterialCost_MPT,
            LaborHour_MPT,
            OMCost_MPT,
            Description_MPT,
            DescriptionCN_MPT,
            MeasureTextCN_MPT,
            OptionsCN_MPT,
            /// <summary>
            /// Equals the header count, 23, so it can size arrays indexed by these values.
            /// </summary>
            NUM_MPT
        }

        public enum measure_t
        {
            Simulate_MOT = 0,
            Empirical_MOT,
            NUM_MOT
        }

        public enum input_option_t
        {
            Continuous_IOT = 0,
            List_IOT,
            NUM_IOT
        }


        public DmMeasure(interfaces.Keyword.keyword_t kw) {

        }

        public DmMeasure() {
        }
        
    }
}
