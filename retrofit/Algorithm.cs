using System;
using System.Collections.Generic;
using System.Linq;
using interfaces;

namespace retrofit
{
    /// <summary>
    /// This is a class that uses the non-intrusive statistical approach
    /// The class will provide the estimate of HVAC Energy and HVAC cost savings of low-rise residential buildings using urban climate data.
    /// The class offers specific input variable modification for identifying the appropriate energy efficiency measures. 
    /// The class also allow the modified end-use energy savings to be interpolated and dis-aggregated. 
    /// The model also allow for the different types of implemetation costs to be addressed into different categories of expenses.
    /// All percentage values are in decimal representation
    ///
    /// Neccessary inputs include:
    /// 1. measure set index to establish query string
    /// 2. building information to perform sizing program
    /// 3. global factors including measure categories global adjust factor
    /// 4. economic inputs
    /// </summary>
    public class Algorithm
    {
        /// <summary>
        /// oprateor to set query operator
        /// two different query are implemented, the first one is to reorgnize the database to
        /// increase the query speed,
        /// the other one is the regular select statement.
        /// Default is right now is True for quick searching
        /// </summary>
        private Query m_query;
        private static int[] m_options;
        private static double m_totalHeat;
        private static int m_bilinearNum = 2;

        public Algorithm(ref Query q, ref int[] options)
        {
            m_query = q;
            m_options = options;
        }

        public void setOptions(int[] options)
        {
            m_options = options;
        }

        public void setAreas(double[] areas, double[] ratios)
        {
            m_areas = areas;
            m_ratios = ratios;
        }
        /// <summary>
        /// main function to calculate the baseline and conservation
        /// </summary>
        /// <param name="building_type">building type</param>
        /// <param name="building_info">building information, include floor area of the building, 
        /// building window area, 
        /// and window u factor</param>
        /// <param name="input">input table group index.</param>
        /// <param name="e_factors">global measure efficiency factors</param>
        /// <param name="global">global adjust profile</param>
        /// <param name="err_list"></param>
        /// <returns>Output</returns>

        public Output process(
            string building_type,
            double[] building_info,
            Input input,
            double[] e_factors,
            double[] global,
            List<string> err_list)
        {

            List<Output> tables = new List<Output>();
            // Initialize Output List, the size is 12 
            for (int i = 0; i < 12; i++)
            {
                tables.Add(new Output());
            }

            // The discrete queries must run before the continuous ones: slot 11 (the baseline) is
            // filled here and every later step divides by it.
            processDiscreteTables(building_type, input, tables, err_list);
            processContinuousTables(building_type, input, tables, err_list);

            Output out1 = new Output();

            // Cross factors are derived from the raw query tables and must be computed before
            // processHVAC, which reads tables 4 to 7 only through them.
            List<double[]> cross_factor = refactorTables(tables);
            // processInputInformation rewrites e_factors in place through ref, so processOthers
            // below sees the adjusted factors, not the caller's original ones.
            double[] e_factor = processInputInformation(building_info, ref e_factors);

            // Calculate the impact of HVAC energy consumption for the change of
            // the window area and the WFR. The adjust factor need to be concluded into
            // HVAC adjust factor.
            //                     0          1           2          3          4          5          6           7           8          9          10        11    
            //Interior Lighting,  Heating,   Cooling,    Vent,      Opfans,    SWH,       Equip,      Refrig,     Cooking,   Print7,    Pump       EsT
            double fix_window = 1d;
            // The window fix reads m_totalHeat, which processInputInformation has just set; moving
            // this block above that call would use a stale or zero total and divide by zero.
            if (building_type == interfaces.interf.BEE_strAnalysisOptions[0][0])
            {
                fix_window = m_window_shoppingmall;
                // For example, with m_totalHeat = 50 the ratio is 70 / 50 = 1.4, so fix_window
                // becomes 2.8 + 0.4 = 3.2; totals at or above the reference leave it at 2.8.
                if ((m_window_shoppingmall_ref_heat_density / m_totalHeat) > 1)
                    fix_window += (m_window_shoppingmall_ref_heat_density / m_totalHeat) - 1;
            }
            else if (building_type == interfaces.interf.BEE_strAnalysisOptions[0][1])
            {
                fix_window = m_window_hotel;
                // Same rule for the second building type but only a third of the excess is added:
                // with m_totalHeat = 20 the ratio is 1.5 and fix_window becomes 3 + 0.5 / 3, about
                // 3.17.
                if ((m_window_hotel_ref_heat_density / m_totalHeat) > 1)
                    fix_window += ((m_window_hotel_ref_heat_density / m_totalHeat) - 1) / 3;
            }
            processHVAC(fix_window, tables, e_factor, cross_factor, out1);

            // processHVAC fills end uses 0 to 4 and processOthers fills 5 to 11, so together they
            // cover all twelve slots of out1.
            processOthers(tables, e_factors, out1);
            // Order of scaling matters only for readability here since every step multiplies;
            // sizing, operating hours and global factors are applied last to the already-adjusted
            // energies.
            sizingBuilding(out1);
            processOperateFactor(out1);
            // processGlobalFactors returns a fresh Output; out1 itself is not changed by it.
            return processGlobalFactors(out1, global);
        }

        /// <summary>
        /// main function to calculate the conservation of HVAC system
        /// </summary>
        /// <param name="tables"></param>
        /// <param name="e_factor"></param>
        /// <param name="cross_factor"></param>
        /// <param name="out1"></param>
        private static void processHVAC(double fix_window, List<Output> tables, double[] e_factor, List<double[]> cross_factor, Output out1)
        {
            // Sums the relative change of each HVAC end use (0 to 4) over all measures, against
            // the baseline in tables[11].
            Output changeSum = new Output();
            Output changeRatio = new Output();
            double change = 0;
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    // Tables 4 to 7 come from discrete queries whose effect is scaled through the
                    // cross factor of their base energy, not taken as a direct difference.
                    if (i >= 4)
                    {
                        // The product is negated, so a positive efficiency factor gives a saving;
                        // e.g. baseline 100, factor 0.1 and cross factor 0.5 give change = -5.
                        change = -tables[11].m_energy[j] * (e_factor[(int)interfaces.Keyword.m_factorBaseEnergy[i]] * cross_factor[i][j]);
                    }
                    else
                    {
                        // Tables 0 to 3 are interpolated measure results; their difference from
                        // the baseline is the change caused by that measure.
                        change = tables[i].m_energy[j] - tables[11].m_energy[j];

                        // Only table 2 (infiltration) is scaled by the window fix, and end use 1
                        // is left out of that scaling.
                        if (i == 2 && j != 1)
                        {
                            change *= fix_window;
                        }
                    }
                    changeSum.m_energy[j] += change;
                }
            }

            // Turns the summed change into a fraction of the baseline; an end use with no baseline
            // gets no change.
            for (int i = 0; i < 5; i++)
                changeRatio.m_energy[i] = tables[11].m_energy[i] <= 0 ? 0 : changeSum.m_energy[i] / tables[11].m_energy[i];

            for (int i = 0; i < 5; i++)
            {
                // End use 0 is based on table 8, end use 2 on table 10 and the rest on table 9,
                // then the summed fraction and the efficiency factor are applied; e.g. 200 * (1 -
                // 0.1) * (1 - 0.05) = 171.
                if (i == 0)
                    out1.m_energy[i] = tables[8].m_energy[i] * (1 + changeRatio.m_energy[i]) * (1 - e_factor[i]);
                else if (i == 2)
                    out1.m_energy[i] = tables[10].m_energy[i] * (1 + changeRatio.m_energy[i]) * (1 - e_factor[i]);
                else
                    out1.m_energy[i] = tables[9].m_energy[i] * (1 + changeRatio.m_energy[i]) * (1 - e_factor[i]);
            }


            // ensure the result higher equal to zeros
            for (int i = 0; i < 5; i++)
                if (out1.m_energy[i] < 0)
                    out1.m_energy[i] = 0;
        }

        /// <summary>
        /// main function to calculate the conservation of other energy category
        /// </summary>
        /// <param name="tables">a list of query results</param>
        /// <param name="e_factor">efficiency factors for this function</param>
        /// <param name="out1">output energy value</param>
        private static void processOthers(List<Output> tables, double[] e_factor, Output out1)
        {
            //1     //2       //3      //4        //5    //6       //7    //8
            //Heat, Reserved, Vent,   Reserved,    SWH, Reseved,    Reseved, Reseved

            // apply terms specific to each end-use
            // These adjustments are not applied to
            // process energy
            out1.m_energy[5] = (1 - e_factor[5]) * tables[11].m_energy[5];
            out1.m_energy[6] = (1 - e_factor[6]) * tables[11].m_energy[6];
            out1.m_energy[7] = (1 - e_factor[7]) * tables[11].m_energy[7];
            out1.m_energy[8] = (1 - e_factor[8]) * tables[11].m_energy[8];
            out1.m_energy[9] = (1 - e_factor[9]) * tables[11].m_energy[9];
            out1.m_energy[10] = (1 - e_factor[10]) * tables[11].m_energy[10];
            out1.m_energy[11] = (1 - e_factor[11]) * tables[11].m_energy[11];
        }

        /// <summary>
        /// main function to calculate the influcence of building area change
        /// </summary>
        /// <param name="out_original">original output structure to be sized</param>
        /// <returns></returns>
        public static void sizingBuilding(Output out_original)
        {
            /*  In this function, several scale factors are defined on the fly.
             *  They are values used to be multiplied to the output to be 
             *  sized, one for each area category.
             */
            double[] adj_factor = new double[(int)Building.BEE_BuildingFloorArea_T.NUM_BFAT];

            // Ratio of the user's area to the reference area of the selected building option for
            // each of the 13 categories; a reference area of zero gives infinity.
            for (int i = 0; i < (int)Building.BEE_BuildingFloorArea_T.NUM_BFAT; ++i)
                adj_factor[i] = m_areas[i] / interfaces.Building.BEE_Area[m_options[0]][i];

            /*   sizing end-use energy consumption by their adjust factor  */
            for (int i = 0; i < 12; ++i)
            {
                // HVAC end uses 0 to 4 scale with area category 1, end use 7 with category 4, and
                // everything else with category 0; categories 2, 3 and 5 to 12 are not used here.
                if (i <= 4)
                    out_original.m_energy[i] = out_original.m_energy[i] * adj_factor[1];
                else if (i == 7)
                    out_original.m_energy[i] = out_original.m_energy[i] * adj_factor[4];
                else
                    out_original.m_energy[i] = out_original.m_energy[i] * adj_factor[0];
            }
        }


        /// <summary>
        /// main function to calculate the global adjust factors
        /// </summary>
        /// <param name="out_in">The output need to perform adjusted factor</param>
        /// <param name="global">global adjust factors profile</param>
        /// <returns></returns>
        public Output processGlobalFactors(Output out_in, double[] global)
        {
            // begin modified global adjust factors
            Output temp = new Output();
            // Each global factor is a fractional adjustment: a value of 0.1 raises the end use by
            // 10 percent, -0.1 lowers it by 10 percent.
            temp.m_energy[6] = (1 + global[2]) * out_in.m_energy[6];
            temp.m_energy[7] = (1 + global[2]) * out_in.m_energy[7];
            temp.m_energy[8] = (1 + global[3]) * out_in.m_energy[8];
            temp.m_energy[9] = (1 + global[3]) * out_in.m_energy[9];
            temp.m_energy[10] = (1 + global[3]) * out_in.m_energy[10];
            temp.m_energy[11] = (1 + global[5]) * out_in.m_energy[11];
            temp.m_energy[1] = (1 + global[1]) * out_in.m_energy[1];
            temp.m_energy[4] = (1 + global[1]) * out_in.m_energy[4];
            temp.m_energy[3] = (1 + global[1]) * out_in.m_energy[3];
            temp.m_energy[2] = (1 + global[1]) * out_in.m_energy[2];
            temp.m_energy[0] = (1 + global[0]) * out_in.m_energy[0];
            temp.m_energy[5] = (1 + global[4]) * out_in.m_energy[5];
            return temp;
        }
        /// <summary>
        /// Construct a tabless list to be refactor
        /// </summary>
        /// <param name="tables"> a list of tables </param>
        /// <returns>
        /// a list of array having seasonal conservation profiles
        /// </returns>
        private static List<double[]> refactorTables(List<Output> tables)
        {
            List<double[]> cross_factors = new List<double[]>();

            // Builds one cross-factor row per table 0 to 10, always 11 rows so the row index
            // matches the table index used in processHVAC.
            for (int i = 0; i < 11; ++i)
            {
                double[] cross_factor = new double[12];
                if (interfaces.Keyword.m_factorBaseEnergy[i] != Keyword.energy_cat_t.NUM_ECT)
                {
                    // Relative change of the measure's own base energy, e.g. baseline 100 and
                    // measure result 80 give -0.2.
                    double baseEnergy = tables[11].m_energy[(int)interfaces.Keyword.m_factorBaseEnergy[i]];
                    double tableEnergy = tables[i].m_energy[(int)interfaces.Keyword.m_factorBaseEnergy[i]];

                    double deltaBase = (tableEnergy - baseEnergy) / baseEnergy;

                    // j runs to 5 inclusive, so six end uses get factors; the remaining six
                    // entries stay zero.
                    for (int j = 0; j <= 5; ++j)
                    {
                        baseEnergy = tables[11].m_energy[j];
                        tableEnergy = tables[i].m_energy[j];

                        double deltaEUD = (tableEnergy - baseEnergy) / baseEnergy;

                        // Ratio of each end use's relative change to the base energy's change;
                        // with base change -0.2 and end-use change -0.1 the factor is 0.5. A zero
                        // base change gives infinity or NaN.
                        cross_factor[j] = deltaEUD / deltaBase;
                    }
                    cross_factors.Add(cross_factor);
                }
                else
                    cross_factors.Add(cross_factor);
            }
            return cross_factors;
        }

        /// <summary>
        /// main function to calculate the process penelties for refrig end-use changes
        /// </summary>
        /// <param name="building_type">building type</param>
        /// <param name="out1">original output need to be penelties</param>
        /// <param name="err_list"></param>
        /// <returns></returns>
        public void processRefrigeration(string building_type, Output out1, List<string> err_list)
        {
            int[] dim = new int[1];
            // The first query uses an all-zero index, the second the index with operating hour set
            // to 1.
            Output conser = m_query.queryTable(Keyword.table_t.Baseline_TT, building_type, dim, err_list);

            dim = new int[] { 1 }; // operating hour == 1 denoted baseline

            Output baseLine = m_query.queryTable(Keyword.table_t.Baseline_TT, building_type, dim, err_list);

            // Only end uses 0 and 3 are scaled by the ratio of the two queries; end use 5 is then
            // forced to zero.
            for (int i = 0; i <= 4; ++i)
            {
                if (i == 0 || i == 3)
                {
                    out1.m_energy[i] *= conser.m_energy[i] / baseLine.m_energy[i];
                }
            }
            out1.m_energy[5] = 0;
        }

        /// <summary>
        /// main function to query non continuous input database
        /// </summary>
        /// <param name="building_type">building type (office, warehouse)</param> 
        /// <param name="input">input index vector</param>
        /// <param name="out_list">The output structures to be queried</param>
        /// <param name="err_list">error log</param>
        /// <returns></returns>
        private void processDiscreteTables(string building_type, Input input, List<Output> out_list, List<string> err_list)
        {
            // Warehouse envolope, refrigeration, heat recovery, lighting controls, and efficient equipment
            out_list[6] = m_query.queryTable(Keyword.table_t.ExtLighting_TT, building_type, input.m_inputIndex, err_list);
            out_list[5] = m_query.queryTable(Keyword.table_t.IntEquipment_TT, building_type, input.m_inputIndex, err_list);
            out_list[4] = m_query.queryTable(Keyword.table_t.IntLight_TT, building_type, input.m_inputIndex, err_list);
            out_list[7] = m_query.queryTable(Keyword.table_t.Refrigeration_TT, building_type, input.m_inputIndex, err_list);
            out_list[10] = m_query.queryTable(Keyword.table_t.Fan_TT, building_type, input.m_inputIndex, err_list);

            // care must be taken to choose the hot water heating end use of the first input group
            // extract hot water end use
            int[] dim = { 1 }; // only interest in the heated water input, other parameters index set to be zero

            // Slot 11 holds the baseline used as the reference for every relative change in the
            // later steps.
            out_list[11] = m_query.queryTable(Keyword.table_t.Baseline_TT, building_type, dim, err_list);
        }



        /// <summary>
        /// main function to query continuous input database
        /// </summary>
        /// <param name="building_type"></param>
        /// <param name="input"></param>
        /// <param name="out_list"></param>
        /// <param name="err_list"></param>
        /// <returns></returns>
        private void processContinuousTables(string building_type, Input input, List<Output> out_list, List<string> err_list)
        {
            List<Output> temp_list;

            // view conservation of continuous ECM db
            // get the groupIndex value for interpolation used
            List<Keyword.energy_cat_t> energy_list = createHvacEnergyList();

            // HVAC related
            temp_list = queryTableList(building_type, input, Keyword.table_t.Envelope_TT, err_list);
            // Slots 0 to 3 hold envelope, lighting power, infiltration and roof results;
            // processHVAC takes direct differences for exactly these four.
            out_list[0] = interpolateEnergy(input, temp_list, Keyword.keyword_t.KWT_030102, energy_list, err_list);

            temp_list = queryTableList(building_type, input, Keyword.table_t.Roof_TT, err_list);
            out_list[3] = interpolateEnergy(input, temp_list, Keyword.keyword_t.KWT_030302, energy_list, err_list);

            temp_list = queryTableList(building_type, input, Keyword.table_t.Infiltration_TT, err_list);
            out_list[2] = interpolateEnergy(input, temp_list, Keyword.keyword_t.KWT_030201, energy_list, err_list);

            temp_list = queryTableList(building_type, input, Keyword.table_t.Window_TT, err_list);
            // Slot 1 holds the interpolated lighting power result and slot 2 infiltration,
            // matching the fix_window rule applied to table 2.
            out_list[1] = interpolateEnergy(input, temp_list, Keyword.keyword_t.KWT_030401, energy_list, err_list);

            // none HVAC related
            temp_list = queryTableList(building_type, input, Keyword.table_t.Heating_TT, err_list);
            out_list[8] = interpolateEnergy(input, temp_list, Keyword.keyword_t.KWT_050101, energy_list, err_list);

            temp_list = queryTableList(building_type, input, Keyword.table_t.Cooling_TT, err_list);
            out_list[9] = interpolateEnergy(input, temp_list, Keyword.keyword_t.KWT_050201, energy_list, err_list);
        }

        /// <summary>
        /// construct the energy category to be interpolated, may be adjusted by users
        /// </summary>
        /// <returns>energy_list</returns>
        private static List<Keyword.energy_cat_t> createHvacEnergyList()
        {
            // The order here decides which end-use indices are interpolated; other end uses keep
            // the value from the first queried table.
            List<Keyword.energy_cat_t> energy_list = new List<Keyword.energy_cat_t>();
            energy_list.Add(Keyword.energy_cat_t.Heating_ECT);
            energy_list.Add(Keyword.energy_cat_t.Cooling_ECT);
            energy_list.Add(Keyword.energy_cat_t.CoolingTower_ECT);
            energy_list.Add(Keyword.energy_cat_t.Fan_ECT);
            energy_list.Add(Keyword.energy_cat_t.Pump_ECT);
            return energy_list;
        }

        /// <summary>
        /// main function to perform bilinear interpolation for envelope measure
        /// Combinations with the minimum, flat roof, and cool roof are tabulated 
        ///     as discrete variants; ECMs with envelope R-value, lighting power 
        ///     reduction R/m2, and infiltration ach interpolated.
        /// </summary>
        /// <param name="input">input varibale data</param>
        /// <param name="out_list">2 x 2 interpolated matrix</param>
        /// <param name="kws">two keywords need to be interpolated</param>
        /// <param name="energy_list">energy type arange to be interplated</param>
        /// <param name="err_list"></param>
        /// <returns></returns>
        private static Output interpolateEnvelope(Input input, List<List<Output>> out_list, List<Keyword.keyword_t> kws,
            List<Keyword.energy_cat_t> energy_list, List<string> err_list)
        {
            // out1 refers to the first queried table itself, so interpolated values are written
            // into that object and every early return hands it back unchanged.
            Output out1 = out_list[0][0];

            // input information does not meet the bilinear interpolation requirements
            if (out_list.Count != m_bilinearNum)
            {
                err_list.Add("Dimension two for bilinear interpolation is needed. But the input variable dimension does not meet this standard.");
                return out1;
            }

            if (out_list[0].Count != 2 || out_list[1].Count != 2)
            {
                err_list.Add("Energy output results should include lower and upper two object. The list number is not equal to dimension " + 2 + ".");
                return out1;
            }


            if (kws.Count != m_bilinearNum)
            {
                err_list.Add("The keyword to be interpolated number should be equal to two. Please check your input keyword number");
                return out1;
            }

            if ((interfaces.interf.BEE_enumMeasureInputType[(int)kws[0]] == interfaces.interf.BEE_Input_T.BIT_STR)
                || (interfaces.interf.BEE_enumMeasureInputType[(int)kws[1]] == interfaces.interf.BEE_Input_T.BIT_STR))
            {
                err_list.Add("Can not interpolate discrete ECM variable. Please check your interpolation method.");
                return out1;
            }

            // process input information
            double[] by_var = new double[2];
            double[] ltr_var = new double[2];
            double by = Convert.ToDouble(input.m_strInput[(int)kws[0]]);
            int groupind1 = input.m_groupIndex[0][(int)kws[0]];
            by_var[0] = Convert.ToDouble(interfaces.Keyword.m_inputs[(int)kws[0]][groupind1]);
            int groupind2 = input.m_groupIndex[1][(int)kws[0]];
            by_var[1] = Convert.ToDouble(interfaces.Keyword.m_inputs[(int)kws[0]][groupind2]);

            double ltr = Convert.ToDouble(input.m_strInput[(int)kws[1]]);
            int groupind3 = input.m_groupIndex[0][(int)kws[1]];
            ltr_var[0] = Convert.ToDouble(interfaces.Keyword.m_inputs[(int)kws[1]][groupind3]);
            int groupind4 = input.m_groupIndex[1][(int)kws[1]];
            ltr_var[1] = Convert.ToDouble(interfaces.Keyword.m_inputs[(int)kws[1]][groupind4]);

            // process output information
            double[][] out_varQ = new double[2][];
            out_varQ[0] = new double[2];
            out_varQ[1] = new double[2];

            for (int i = 0; i < energy_list.Count; ++i)
            {
                int out_ind = (int)energy_list[i];
                out_varQ[0][0] = out_list[0][0].m_energy[out_ind];
                out_varQ[0][1] = out_list[0][1].m_energy[out_ind];
                out_varQ[1][0] = out_list[1][0].m_energy[out_ind];
                out_varQ[1][1] = out_list[1][1].m_energy[out_ind];

                // When one variable's two grid points coincide the bilinear denominator would be
                // zero, so the other variable is interpolated linearly instead.
                if (by_var[0] == by_var[1])
                {
                    out1.m_energy[out_ind] = linearInterpolate(ltr, ltr_var[0], ltr_var[1], out_varQ[0][0], out_varQ[0][1]);
                }
                else if (ltr_var[0] == ltr_var[1])
                {
                    out1.m_energy[out_ind] = linearInterpolate(by, by_var[0], by_var[1], out_varQ[0][0], out_varQ[1][0]);
                }
                else
                {
                    out1.m_energy[out_ind] = bilinearInterpolate(by, ltr, by_var, ltr_var, out_varQ);
                }
            }
            return out1;
        }

        /// <summary>
        /// main function to perform linear interpolation
        /// </summary>
        /// <param name="input">input varibales information</param>
        /// <param name="out_list">Two Outputs need to interpolate inside</param>
        /// <param name="energy_list">the energy type arrange to be interplated</param>
        /// <param name="err_list"></param>
        /// <returns></returns>
        private static Output interpolateEnergy(Input input, List<Output> out_list, Keyword.keyword_t kw, 
            List<Keyword.energy_cat_t> energy_list, List<string> err_list)
        {
            // As in interpolateEnvelope, the result is written into out_list[0] itself and the
            // early returns hand it back unchanged.
            Output out1 = out_list[0];
            // qc - quantity of components
            if (interfaces.interf.BEE_enumMeasureInputType[(int)kw] == interfaces.interf.BEE_Input_T.BIT_STR)
            {
                err_list.Add("Can not interpolate discrete ECM variable. Please check your interpolation method.");
                return out1;
            }

            if (out_list.Count != 2)
            {
                err_list.Add("The energy output results to be interpolated should be dimension: " + 2 + ". Please check the energy results list to be interpolated");
                return out1;
            }

            // process input info
            double qc = Convert.ToDouble(input.m_strInput[(int)kw]);
            // The two group indices pick the lower and upper tabulated input values that bracket
            // the user's value.
            int group_ind = input.m_groupIndex[0][(int)kw];
            double qc1 = Convert.ToDouble(interfaces.Keyword.m_inputs[(int)kw][group_ind]);

            group_ind = input.m_groupIndex[1][(int)kw];
            double qc2 = Convert.ToDouble(interfaces.Keyword.m_inputs[(int)kw][group_ind]);
            
            for (int i = 0; i < energy_list.Count; ++i)
            {
                int qu_ind = (int)energy_list[i];
                double e1 = out_list[0].m_energy[qu_ind];
                double e2 = out_list[1].m_energy[qu_ind];

                // Only the listed end uses are interpolated; e.g. qc = 2.5 between 2 and 3 with
                // results 100 and 80 gives 90.
                out1.m_energy[qu_ind] = linearInterpolate(qc, qc1, qc2, e1, e2);
            }
            return out1;
        }

        /// <summary>
        /// linear interpolate function with a given weight
        /// </summary>
        /// <param name="y1">lower bound of y</param>
        /// <param name="y2">upper bound of y</param>
        /// <param name="mu">weight of the upper bound</param>
        /// <returns>new value y</returns>
        private static double linearInterpolate(double y1, double y2, double mu)
        {
            return y1 * (1 - mu) + y2 * mu;
        }

        /// <summary>
        /// linear interpolate function
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="x1">lower bound of x</param>
        /// <param name="x2">upper bound of x</param>
        /// <param name="y1">lower bound of y</param>
        /// <param name="y2">upper bound of y</param>
        /// <returns>new value y</returns>
        public static double linearInterpolate(double x, double x1, double x2, double y1, double y2)
        {
            // Equal bounds return y1 to avoid dividing by zero.
            if (x2 == x1)
                return y1;
            // The absolute value makes mu the same whichever bound is larger, but an x outside the
            // two bounds still gives mu above 1 and extrapolates.
            double mu = Math.Abs((x - x1) / (x2 - x1));
            return y1 * (1 - mu) + y2 * mu;
        }

        private static double linearInterpolate(double x, double[] X, double[] Y)
        {
            if (X[0] == X[1])
                return Y[0];
            double mu = Math.Abs((x - X[0]) / (X[1] - X[0]));
            return Y[0] * (1 - mu) + Y[1] * mu;
        }

        /// <summary>
        /// linear interpolate function to interpolate 2-D matrixes, can be extended to 
        /// n-dimensional by a recursive functions (not performance well).
        /// </summary>
        /// <param name="x">x variable input value</param>
        /// <param name="y">y variable input value</param>
        /// <param name="X">the lower and upper bounds of x arrays</param>
        /// <param name="Y">the lower and upper bounds of y arrays</param>
        /// <param name="Q">the lower and upper bounds passion matrix</param>
        /// <returns>interpolated c matrix values</returns>
        private static double bilinearInterpolate(double x, double y, double[] X, double[] Y, double[][] Q)
        {
            // Area of the grid cell; equal lower and upper values on either axis make it zero,
            // which is why interpolateEnvelope checks for that first.
            double merge = (X[1] - X[0]) * (Y[1] - Y[0]);
            return Q[0][0] * (X[1] - x) * (Y[1] - y) / merge +
                            Q[1][0] * (x - X[0]) * (Y[1] - y) / merge +
                            Q[0][1] * (X[1] - x) * (y - Y[0]) / merge +
                            Q[1][1] * (x - X[0]) * (y - Y[0]) / merge;
        }

        /// <summary>
        /// This is a helper function to query a list of inputs in the same table
        /// </summary>
        /// <param name="building_type">building type string</param>
        /// <param name="input">input indexes, including highLowIndex and groupIndex</param>
        /// <param name="table">query table index</param>
        /// <param name="err_list">error log</param>
        /// <returns>list of query results of same table</returns>
        private List<Output> queryTableList(string building_type, Input input, Keyword.table_t table, List<string> err_list)
        {
            List<Output> out_list = new List<Output>();
            // Once any query adds an error, later queries are skipped and an empty Output is added
            // in their place, so the list always has two entries.
            int num = err_list.Count;
            for (int i = 0; i < 2; ++i)
            {
                Output temp = new Output();
                if (err_list.Count == num)
                {
                    m_query.queryTable(table,
                        building_type,
                        input.m_groupIndex[i],
                        temp,
                        err_list);
                }
                out_list.Add(temp);
            }
            return out_list;
        }

        /// <summary>
        /// This is a helper function to query a list of inputs in the same table
        /// </summary>
        /// <param name="building_type">building type string</param>
        /// <param name="input">input indexes, including highLowIndex and groupIndex</param>
        /// <param name="err_list">error log</param>
        /// <returns>list of query results of same table</returns>
        private List<Output> queryTableList(string building_type, Input input, List<string> err_list)
        {
            List<Output> out_list = new List<Output>();
            int num = err_list.Count;
            // Queries tables 0 to 11 by casting the loop index to table_t, so it relies on that
            // enum's first twelve values.
            for (int i = 0; i < 12; ++i)
            {
                Keyword.table_t table = (Keyword.table_t)i;
                Output temp = new Output();
                if (err_list.Count == num)
                {
                    m_query.queryTable(table,
                        building_type,
                        input.m_inputIndex,
                        temp,
                        err_list);
                }
                out_list.Add(temp);
            }
            return out_list;
        }

        /// <summary>
        /// main function to perform payback period calculation
        /// Since this calculation is the simple payback, it does not consider
        /// interest and inflation rate
        /// </summary>
        /// <param name="eco_opt">discount, year</param>
        /// <param name="cost">equipment cost present value + present value operate costs</param>
        /// <param name="economic">Utility rate _t, peak demand rate, present value total cost</param>
        /// <returns>Payback Periods</returns>
        public static double[] payBackPeriod(double[] eco_opt, double[] cost, 
            double[] economic, List<string> err_list) 
        { 
            /*   Output for calcualting payback period */
            //       0            1              2
            //utilCost, presentValueTotalCost, paybackPeriod

            double[] economic_out = new double[(int)Cost.BEE_EconomyResult_T.NUM_ERT];

            //Utility cost and peak demand cost
            if (economic.Length != (int)Cost.BEE_EconomyResult_T.NUM_ERT)
            {
                err_list.Add("Error, the input economy inputs has different dimension as program required. The input should be dimension: " + (int)Cost.BEE_EconomyResult_T.NUM_ERT);
                // On a dimension mismatch the input array itself is returned, not a three-element
                // result.
                return economic;
            }
            economic_out[0] = calculateDiscountSum(economic[0], eco_opt[0], eco_opt[1]);

            // A positive utility cost change means no saving, marked with the sentinel 999999.
            if (economic[0] > 0)
                economic_out[2] = 999999;
            else
            {
                // If yearly savings do not exceed the yearly operating cost it never pays back.
                if (-economic[0] - cost[2]<=0)
                    economic_out[2] = 999999;
                else {
                    // With no up-front cost the payback is the ratio of operating cost to saving;
                    // a ratio above 1 is turned into the sentinel.
                    if (cost[1] + cost[0] == 0)
                    {
                        economic_out[2] = cost[2] / -economic[0];
                        if (economic_out[2] > 1)
                            economic_out[2] = 999999;
                    }
                    else
                        economic_out[2] = (cost[1] + cost[0]) / (-economic[0] - cost[2]);
                }
            }
            // Total cost is the up-front cost plus the discounted sum of the yearly operating
            // cost.
            economic_out[1] = cost[1] + cost[0] + calculateDiscountSum(cost[2], eco_opt[0], eco_opt[1]);

            return economic_out;
        }

        /// <summary>
        /// pre-process building information
        /// </summary>
        /// <param name="building_info">
        /// building_info[0] - exterior wall area;
        /// building_info[1] - window area;
        /// building[2] - u factor;
        /// building[3] - operation factor.
        /// (if building_info[0] or building_info[1] is 0, it is indicated
        /// with no manual input)
        /// </param>
        /// <param name="factors">the input factors vector</param>
        /// <returns>
        /// a vector having size 12, indicated the factors to be plused to
        /// the input factor to get new fatcor
        /// </returns>
        private static double[] processInputInformation(double[] building_info, ref double[] factors)
        {
            double[] newFactor = new double[12];
            // options index: 0,
            if (m_options[0] == 0)
            {
                // Sets the static m_totalHeat that process reads for the window fix; a zero u
                // factor divides by zero.
                m_totalHeat = building_info[1] + 0.7 * building_info[0] + (1 / building_info[2]) * m_unitHeat;
                // Factors 6 and 8 are scaled by the ratio of the given area to the reference area;
                // an area of zero means no manual input and keeps the factor.
                if (building_info[0] != 0)
                    factors[6] = 1 - (1 - factors[6]) * (building_info[0] / interfaces.Building.BEE_BuildingInformation[0][0]);
                if (building_info[1] != 0)
                    factors[8] = 1 - (1 - factors[8]) * (building_info[1] / interfaces.Building.BEE_BuildingInformation[0][1]);
                double winRatio = building_info[2] / interfaces.Building.BEE_BuildingInformation[0][2];
                m_operate_factors = building_info[3] / interfaces.Building.BEE_BuildingInformation[0][3];
                for (int i = 0; i < 12; ++i)
                {
                    newFactor[i] = factors[i];
                }
                if (winRatio != 1)
                {
                    double heatSum = building_info[0] + building_info[1] + (1 / building_info[2]) * m_unitHeat;
                    double referenceHeatSum = interfaces.Building.BEE_BuildingInformation[0][0] + interfaces.Building.BEE_BuildingInformation[0][1] + (1 / interfaces.Building.BEE_BuildingInformation[0][2]) * m_unitHeat;
                    // E.g. a reference sum of 200 against a building sum of 180 adds 0.1 to factor
                    // 8.
                    newFactor[8] += (referenceHeatSum - heatSum) / referenceHeatSum;
                }
            }
            else if (m_options[0] == 1)
            {
                m_totalHeat = building_info[1] + 0.7 * building_info[0] + 0 * m_unitHeat;
                // building_info[4] selects a reduction of 0.85 for value 4 or 0.72 for value 3;
                // any other value leaves it at 1.
                double reduction4 = 0.85;
                double reduction3 = 0.72;
                double reduction = 1;
                if (building_info[4] == 4)
                    reduction = reduction4;
                else if (building_info[4] == 3)
                    reduction = reduction3;

                for (int i = 0; i < 12; ++i)
                {
                    // Each factor's remaining share is scaled; e.g. factor 0.2 with reduction 0.85
                    // becomes 1 - 0.8 * 0.85 = 0.32.
                    factors[i] = 1 - (1 - factors[i]) * reduction;
                }
                if (building_info[0] != 0)
                    factors[6] = 1 - (1 - factors[6]) * (building_info[0] / (reduction * interfaces.Building.BEE_BuildingInformation[1][0]));
                if (building_info[1] != 0)
                    factors[8] = 1 - (1 - factors[8]) * (building_info[1] / (reduction * interfaces.Building.BEE_BuildingInformation[1][1]));
                for (int i = 0; i < 11; ++i)
                {
                    // building_info[5] of 1 leaves factors 0 to 10 unchanged and 0 halves their
                    // remaining share; factor 11 instead has 1 - building_info[5] added.
                    factors[i] = 1 - (1 - factors[i]) * (0.5 + 0.5 * building_info[5]);
                }
                factors[11]+=  1- building_info[5];
                for (int i = 0; i < 12; ++i)
                    newFactor[i] = factors[i];
                
            }
            
            // For option values other than 0 and 1 all twelve factors stay zero and m_totalHeat
            // keeps its previous value.
            return newFactor;
        }

        private static void processOperateFactor(Output input)
        {
            for (int i = 0; i < 12; ++i)
                input.m_energy[i] = input.m_energy[i] * m_operate_factors;
        }

        public static double calculateNewUValue(double u, UValue_T type, double thickness)
        {
            double ac = 0;
            if(type == UValue_T.ROOF_UVT)
                ac = 0.034;
            else
                ac = 0.04;
            // Adding an insulation layer adds thickness / conductivity to the resistance; e.g. u =
            // 0.5 with 0.04 m at 0.04 gives 1 / (2 + 1) = 0.33.
            return 1 / ( 1 / u + thickness / ac);
        }

        public static double calculateNewInfiltration(double infil, double factor)
        {
            return infil * factor;
        }

        /// <summary>
        /// This function use to calculate Discount rate 
        /// for a given discount rate and year
        /// </summary>
        /// <param name="value">money</param>
        /// <param name="disc">discount rate</param>
        /// <param name="year">how many year lasting</param>
        /// <returns></returns>
        public static double calculateDiscountSum(double value, double disc, double year)
        {
            // One year or less returns the value undiscounted.
            if (year <= 1)
            {
                return value;
            }

            double temp = 1 / (1 + disc);

            // Geometric sum of value / (1 + disc)^k for k = 0 to year - 1; e.g. 100 at 10 percent
            // over 2 years gives 100 + 90.9 = 190.9. A zero rate sums value over the years.
            if (disc == 0)
                return value * year;
            return value * (Math.Pow(temp, year) - 1) / (temp - 1);
        }

        private void printArray(double[] arr)
        {
            string temp = "Total: " + arr.Length + " -- ";
            for (int i = 0; i < arr.Length; ++i)
            {
                Console.WriteLine(arr[i] + " ;" );
            }
            Console.WriteLine(temp);
        }

        // energy enum
        private enum Refrigeration_T
        {
            Refrigeration_RT,
            Baseline_RT,
            NUM_RT
        }
        private static List<DmMeasure> m_measureList = new List<DmMeasure>();

        public enum UValue_T
        {
            WALL_UVT,
            ROOF_UVT,
            NUM_UVT
        }

        /// <summary>
        /// Window area during retrofitting is based on that of a mall and advise that
        /// area is divided by this magic number, an empirical number identified from
        /// the prospective that 70/24-hr operation will correspond to 2.8 times the effect
        /// of an 8/5 hotel operation.
        /// Values in motion are subject to redesign in the future.
        /// </summary>
        private static double m_operate_factors = 1;
        private static double m_unitHeat = 100;
        private static double m_window_shoppingmall = 2.8;
        private static double m_window_hotel = 3;
        private static double m_window_shoppingmall_ref_heat_density = 70;
        private static double m_window_hotel_ref_heat_density = 30;
        private static double[] m_areas = new double[(int)Building.BEE_BuildingFloorArea_T.NUM_BFAT];
        private static double[] m_ratios = new double[(int)Building.BEE_BuildingFloorArea_T.NUM_BFAT];
    }
}
