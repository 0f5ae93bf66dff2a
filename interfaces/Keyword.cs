/*
 * Holds static lookup tables that link energy categories, table types, fuels, measure codes and
 * model input options through array position. Most string arrays list labels in the order of a
 * matching enum, so an enum value cast to int selects its label and a label's position gives back
 * the enum value. The input settings come as parallel arrays in which one index selects the same
 * input's option strings, its chosen option positions and their counts, so these arrays must be
 * edited together.
 */
using System;
using System.Collections.Generic;

namespace interfaces
{
    public static class Keyword
    {

        /// <summary>
        /// Names in energy_cat_t order, so m_energy_cat.IndexOf("Cooling") gives 1, which is
        /// Cooling_ECT, and a missing name gives -1.
        /// </summary>
        public static List<string> m_energy_cat = new List<string>(new string[] { "Heating", "Cooling", "Fan", "Pump", "CoolingTower", "Refrigeration", "IntLight", "ExtLight", "IntEquipmentEle", "IntEquipmentGas", "Transportation", "DHW" });

        /// <summary>
        /// Labels in table_t order, from Envelope_TT at 0 to Baseline_TT at 11.
        /// </summary>
        public static string[] m_table = new string[] { "Envelope", "Roof", "Window", "Infiltration", "IntLight", "IntEquipment", "ExtLight", "Refrigeration", "Heating", "Cooling", "Fan", "Baseline" };



        /// <summary>
        /// Gives a base energy category for each position. NUM_ECT lies past the last real category
        /// and marks positions with no category, which here is every position except 4 to 7, so
        /// test for it before using an entry as an index.
        /// </summary>
        public static energy_cat_t[] m_factorBaseEnergy = new energy_cat_t[]{energy_cat_t.NUM_ECT,	//Heating_ECT
                    energy_cat_t.NUM_ECT,	//Cooling_ECT
                    energy_cat_t.NUM_ECT,	//Fan_ECT
                    energy_cat_t.NUM_ECT,	//Pump_ECT
                    energy_cat_t.IntLighting_ECT,	//InteriorLight_TT
                    energy_cat_t.IntEquipmentEle_ECT,	//InteriorEq_TT
                    energy_cat_t.ExtLighting_ECT,	//ExteriorLight_TT
                    energy_cat_t.Refrigeration_ECT,	//Refrigeration_TT
                    energy_cat_t.NUM_ECT,	//Heating_TT
                    energy_cat_t.NUM_ECT,	//Cooling_TT
                    energy_cat_t.NUM_ECT,	//Fan_TT
                    energy_cat_t.NUM_ECT,	//Baseline_TT
                };

        /// <summary>
        /// Codes in keyword_t order, so m_keyword[(int)keyword_t.KWT_030401] is "030401". IndexOf
        /// turns a code back into its enum value, or gives -1 for a code such as "040101" that has
        /// no keyword_t member.
        /// </summary>
        public static List<string> m_keyword = new List<string>(new string[] { "030101", "030102", "030201", "030301", "030302", "030401", "030501", "030502", "030601", "050101", "050201", "050401", "050402", "050501", "060101", "060102" });

        /// <summary>
        /// Eleven rows of keyword_t values, and the leading 0 in row 0 converts implicitly to
        /// KWT_030101. Rows 4 to 7 are empty, and their codes in m_table_measure_str ("040101",
        /// "070101", "040401", "090101") have no keyword_t member.
        /// </summary>
        public static keyword_t[][] m_table_measure = {
      new keyword_t[] {0, keyword_t.KWT_030102, keyword_t.KWT_030401   },
      new keyword_t[] {keyword_t.KWT_030301, keyword_t .KWT_030302 }, 
      new keyword_t[] {keyword_t.KWT_030401 , keyword_t.KWT_030501 , keyword_t.KWT_030601 , keyword_t.KWT_030502}, 
      new keyword_t[] {keyword_t.KWT_030201 },
      new keyword_t[]{},
      new keyword_t[]{},
      new keyword_t[]{},
      new keyword_t[]{},
      new keyword_t[]{keyword_t.KWT_050101},
      new keyword_t[]{keyword_t.KWT_050201, keyword_t.KWT_050401, keyword_t.KWT_050402, keyword_t.KWT_050501},
      new keyword_t[]{keyword_t.KWT_060101, keyword_t.KWT_060102 }
    };


        /// <summary>
        /// String form of m_table_measure with the same eleven rows; outside rows 4 to 7, each row
        /// lists the same codes in the same order.
        /// </summary>
        public static string[][] m_table_measure_str = { new string[] { "030101", "030102", "030401" }, new string[] { "030301", "030302" }, new string[] { "030401", "030501", "030601", "030502" }, new string[] { "030201" }, new string[] { "040101" }, new string[] { "070101" }, new string[] { "040401" }, new string[] { "090101" }, new string[] { "050101" }, new string[] { "050201", "050401", "050402", "050501" }, new string[] { "060101", "060102" } };
        /// <summary>
        /// Indexed by energy_cat_t, like Output.m_energy, giving the fuel each energy category is
        /// priced in.
        /// </summary>
        public static energy_form_t[] m_energy_form = new energy_form_t[]{
            energy_form_t.Gas_EFT,   //Heating_ECT
            energy_form_t.Electricity_EFT,   //Cooling_ECT
            energy_form_t.Electricity_EFT,   //Fan_ECT
            energy_form_t.Electricity_EFT,   //Pump_ECT
            energy_form_t.Electricity_EFT,   //CoolingTower_ECT
            energy_form_t.Electricity_EFT,   //Refrigeration_ECT
            energy_form_t.Electricity_EFT,   //IntLighting_ECT
            energy_form_t.Electricity_EFT,   //ExtLighting_ECT
            energy_form_t.Electricity_EFT,   //IntEquipmentEle_ECT
            energy_form_t.Gas_EFT,   //IntEquipmentGas_ECT
            energy_form_t.Electricity_EFT,   //Transportation_ECT
            energy_form_t.Gas_EFT,   //DHW_ECT
        };

        /// <summary>
        /// Labels in energy_form_t order, so
        /// m_energy[(int)m_energy_form[(int)energy_cat_t.Heating_ECT]] gives "Gas".
        /// </summary>
        public static string[] m_energy = new string[] { "Electricity", "Gas" };
        /// <summary>
        /// Row i of m_inputs holds m_inputs_num[i] option strings for inputs 0 to 15. For example,
        /// Infiltration has 11, with options from 0.0 to 1.0 in steps of 0.1.
        /// </summary>
        public static int[] m_inputs_num = new int[]{
      3, // 0. Categories of HVAC Systems 
      12,// 1. Number of Occupants
      12,// 2. HVAC Runing Hour
      3, // 3. Plant Runing Hour 
      12,// 4. Building Type
      11,// 5. Infiltration
      5, // 6. Building Type 100%OA
      3,// 7. Gas boiler
      2,// 8. Net to Gross Multiplier for Envelope Area
      8,// 9. COP Factors for Cooling Equipment
      10,// 10. Building Type for Interior Equipment
      2,// 11. Economizer
      2,// 12. Delta T for Both Loops
      2,// 13. Minimum Part Load Ratio of Variable Chiller
      2,// 14. No. of Condenser Fan in Cooling Tower
      2 // 15. Condenser Fan Control
    };

        /// <summary>
        /// Option strings per input, read by row as in m_inputs_num. The values stay as strings, so
        /// callers must parse them before doing arithmetic.
        /// </summary>
        public static string[][] m_inputs = {
    new string[]{"0", "1", "2"}, 
    new string[]{"0.27", "0.352", "0.507", "0.759", "0.908", "1.132", "1.5", "1.794", "2.228", "2.94", "3.64", "4.282"},
    new string[]{"0.18","0.36","0.54","0.72","0.90","1.08","1.26","1.44","1.62","1.8","1.98","2.16"},
    new string[]{"0", "1", "2"}, 
    new string[]{"0.25","0.321","0.395","0.515","0.607","0.738","0.943","1.095","1.305","1.615","1.883","2.1"},
    new string[]{"0.0", "0.1", "0.2", "0.3", "0.4", "0.5", "0.6", "0.7", "0.8", "0.9", "1.0"},
    new string[]{"0", "1", "2", "3","4"},
    new string[]{"0", "1", "2"},
    new string[]{"0", "1"},
    new string[]{"0.6", "0.65","0.7", "0.75","0.8", "0.85","0.9", "0.95"},
    new string[]{"2.8","3.2","3.6","4","4.4","4.8","5.2","5.6","6","6.4"},
    new string[]{"0", "1"},
    new string[]{"0", "1"},
    new string[]{"0", "1"},
    new string[]{"0", "1"},
    new string[]{"0", "1"},
    new string[]{"0", "1"}
  };
        /// <summary>
        /// Positions into the matching m_inputs row for the options in use. The Infiltration row
        /// {0, 2, 4, 6, 8, 10} keeps "0.0", "0.2" and so on up to "1.0", while every other row
        /// takes all of its options in order.
        /// </summary>
        public static int[][] m_inputs_selected = {
    new int[]{0, 1, 2},
    new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
    new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
    new int[]{0, 1, 2},
    new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
    new int[]{0, 2, 4, 6, 8, 10},
    new int[]{0, 1, 2, 3, 4},
    new int[]{0, 1, 2},
    new int[]{0, 1},
    new int[]{0, 1, 2, 3, 4, 5, 6, 7},
    new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9},
    new int[]{0, 1},
    new int[]{0, 1},
    new int[]{0, 1},
    new int[]{0, 1},
    new int[]{0, 1}
  };
        /// <summary>
        /// Length of each m_inputs_selected row, for example 6 for Infiltration. It is stored apart
        /// from those arrays, so changing a row's options also needs this count and m_inputs_num
        /// updated.
        /// </summary>
        public static int[] m_inputs_selected_num
        = new int[] {
      3, // 0. Categories of HVAC Systems
      12,// 1. Number of Occupants
      12,// 2. HVAC Runing Hour
      3, // 3. Plant Runing Hour
      12,// 4. Building Type
      6, // 5. Infiltration
      5, // 6. Building Type 100%OA
      3, // 7. Gas boiler
      2, // 8. Net to Gross Multiplier for Envelope Area
      8, // 9. COP Factors for Cooling Equipment
      10,// 10. Building Type for Interior Equipment
      2, // 11. Economizer
      2, // 12. Delta T for Both Loops
      2, // 13. Minimum Part Load Ratio of Variable Chiller
      2, // 14. No. of Condenser Fan in Cooling Tower
      2  // 15. Condenser Fan Control
    };

        /// <summary>
        /// Full set of six-digit measure codes, and every code in m_keyword and m_table_measure_str
        /// appears here.
        /// </summary>
        public static string[] m_input_code = { "030101", "030102", "030201", "030202", "030203", "030204", "030205", "030206", "030207", "030208", "030209", "030210", "030301", "030302", "030401", "030501", "030502", "030601", "040101", "040102", "040201", "040202", "040301", "040401", "040501", "040601", "040602", "040603", "040604", "040605", "050101", "050102", "050103", "050104", "050105", "050106", "050107", "050201", "050202", "050203", "050204", "050205", "050401", "050402", "050403", "050501", "050502", "050503", "050601", "050602", "050603", "050604", "060101", "060102", "060103", "060201", "060202", "060203", "060301", "060302", "060303", "060401", "060402", "060403", "060404", "060501", "070101", "070102", "070103", "070201", "070202", "080101", "080201", "080301", "080401", "080501", "080601", "090101", "090201", "090301", "090401", "090501", "090601", "090701", "100101", "100201", "100301", "100401", "100501", "100601" };


        /// <summary>
        /// NUM_ECT is 12, which is the number of categories and the length of m_energy_cat and
        /// m_energy_form; m_factorBaseEnergy also uses it as a marker for no category.
        /// </summary>
        public enum energy_cat_t
        {
            Heating_ECT,
            Cooling_ECT,
            Fan_ECT,
            Pump_ECT,
            CoolingTower_ECT,
            Refrigeration_ECT,
            IntLighting_ECT,
            ExtLighting_ECT,
            IntEquipmentEle_ECT,
            IntEquipmentGas_ECT,
            Transportation_ECT,
            DHW_ECT,
            NUM_ECT,
        };

        public enum energy_form_t
        {
            Electricity_EFT,
            Gas_EFT,
            NUM_EFT,
        };

        /// <summary>
        /// Members follow m_keyword order, so KWT_030101 is 0, the value the 0 literal in
        /// m_table_measure produces.
        /// </summary>
        public enum keyword_t
        {
            KWT_030101,
            KWT_030102,
            KWT_030201,
            KWT_030301,
            KWT_030302,
            KWT_030401,
            KWT_030501,
            KWT_030502,
            KWT_030601,
            KWT_050101,
            KWT_050201,
            KWT_050401,
            KWT_050402,
            KWT_050501,
            KWT_060101,
            KWT_060102,
            NUM_KWT
        }


        public enum stage_t
        {
            ORIGINAL_ST,
            RETROFIT_ST,
            NUM_ST
        };



        /// <summary>
        /// NUM_TT is 12, which matches the length of m_table.
        /// </summary>
        public enum table_t
        {
            Envelope_TT,
            Roof_TT,
            Window_TT,
            Infiltration_TT,
            IntLight_TT,
            IntEquipment_TT,
            ExtLighting_TT,
            Refrigeration_TT,
            Heating_TT,
            Cooling_TT,
            Fan_TT,
            Baseline_TT,
            NUM_TT
        };
    }
}
