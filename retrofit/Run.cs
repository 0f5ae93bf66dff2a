/*
 * Holds the shared state of a retrofit energy analysis in static fields and drives it from
 * original and retrofit measure inputs through energy results to cost and payback figures.
 * initializeProgram must run first: it indexes the analysis options, connects the query, loads the
 * measure and group lists, and sets energy rates, floor areas and building info. Each analysis run
 * parses the original (stage 0) and retrofit (stage 1) input strings. Measures are split into
 * empirical option indices, which calculateEnergyFactor turns into per-category factors, and
 * simulated keyword strings, which become an Input for Algorithm.process. The resulting Outputs
 * are post-processed into energy and cost arrays and passed on to payback analysis, and errors
 * gather in a list that is appended to the caller's message array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using interfaces;

namespace retrofit
{
    public static class Run
    {

        /// <summary>
        /// Option indices, one per analysis option type, each an index into
        /// interf.BEE_strAnalysisOptions for that type; slot 0 is read as the building type, slot 6
        /// picks the measure table, and slot 7 equal to 1 switches on rescaling to actual energy.
        /// </summary>
        private static int[] m_options = null;

        /// <summary>
        /// Floor areas indexed by BEE_BuildingFloorArea_T; prepareBuildingArea fills the first two
        /// slots from input and lets Building.extrpolateAreas derive the rest.
        /// </summary>
        private static double[] m_areas = null;
        /// <summary>
        /// Area ratios indexed like m_areas; calculateEnergyFactor multiplies measure effects by
        /// them for areas at or beyond Wall_BFAT.
        /// </summary>
        private static double[] m_ratios = null;
        private static double[] m_factor = null;
        /// <summary>
        /// Slot 0 holds the averaged electricity rate and slot 1 the gas rate, set by
        /// queryEnergyRate and used by every Output.calcEnergyCost call.
        /// </summary>
        private static double[] m_energyRate = null;

        private static Query m_query = null;
        private static Algorithm m_al = null;
        /// <summary>
        /// Six values copied from building_input[7] to building_input[12] in initializeProgram and
        /// handed to every Algorithm.process call.
        /// </summary>
        private static double[] m_buildingInfo = null;

        private static List<DmMeasure> m_measureList = null;
        /// <summary>
        /// Maps a measure code to its position in m_measureList; that position also indexes the
        /// empirical arrays and the rows of the caller's ecm_cost table.
        /// </summary>
        private static Dictionary<string, int> m_dictionaryList = null;

        private static List<DmMeasureGroup> m_groupList = null;
        /// <summary>
        /// Maps a group code to its position in m_groupList, filled together with it by
        /// queryMeasureGroups.
        /// </summary>
        private static Dictionary<string, int> m_groupDictionaryList = null;

        /// <summary>
        /// Sizes the arrays from their enum counts before any call. m_options is still null when
        /// Algorithm is built here; initializeProgram later hands the indexed options to it via
        /// setOptions.
        /// </summary>
        static Run()
        {

            m_areas = new double[(int)Building.BEE_BuildingFloorArea_T.NUM_BFAT];
            m_ratios = new double[(int)Building.BEE_BuildingFloorArea_T.NUM_BFAT];
            m_factor = new double[(int)Keyword.energy_cat_t.NUM_ECT];
            m_energyRate = new double[(int)Keyword.energy_form_t.NUM_EFT];

            m_query = new Query();
            m_al = new Algorithm(ref m_query, ref m_options);
            m_buildingInfo = new double[6];

            m_measureList = new List<DmMeasure>();
            m_dictionaryList = new Dictionary<string, int>();

            m_groupList = new List<DmMeasureGroup>();
            m_groupDictionaryList = new Dictionary<string, int>();

        }

        /// <summary>
        /// Interface function to get ECM default cost data. This function recognize same ecm input case. 
        /// When input is same as the building ecm's, this function return 0 by default.
        /// </summary>
        /// <param name="code">ECM code.</param>
        /// <param name="instance_str">String pairs which two element of a pair are value input of an ECM.</param>
        /// <param name="err_msgs">Error message output list.</param>
        /// <returns>This measure's default unit cost, unit labor hour, and unit operation maintainance cost.</returns>
        public static double[] getDefaultCost(string code, string[] instance_str, ref string[] err_msgs)
        {
            List<string> err_list = new List<string>();
            double[] ecm_cost = new double[3];

            // A pair of identical strings means no change, so the zero array comes back without an
            // error. For example, "2" and "2" give {0, 0, 0}.
            if (instance_str.Length != 2)
            {
                err_list.Add("An error happens at cost estimation process. The program should receive original "
                    + "and retrofit 2 input information.");
                // copyErrMsg replaces the caller's array on these early exits, while the normal
                // path below appends to it.
                err_msgs = copyErrMsg(err_list);
                return ecm_cost;
            }
            else if (instance_str[0] == instance_str[1])
                return ecm_cost;

            int code_idx;
            if (m_dictionaryList.ContainsKey(code))
            {
                code_idx = m_dictionaryList[code];
            }
            else
            {
                err_list.Add("Error when searching default cost data. Can not find related measure based on "
                        + "measure code input. Please check your measure code.");
                err_msgs = copyErrMsg(err_list);
                return ecm_cost;
            }

            // Unit costs are computed first and then multiplied by the affected area. scaleCost
            // returns all zeros if the measure's applied area is not a known floor-area name.
            ecm_cost = queryUnitCost(code_idx, instance_str, err_list);
            ecm_cost = scaleCost(code_idx, ecm_cost);

            appendErrMsg(ref err_msgs, err_list);

            return ecm_cost;
        }

        private static double[] queryUnitCost(int code_idx, string[] instance_str, List<string> err_list)
        {

            // Result slots are [0] material plus initial cost, [1] labor hours and [2] operation
            // and maintenance cost. Slot 2 is filled only for discrete measures.
            double[] ecm_cost = new double[3];
            DmMeasure dm = m_measureList[code_idx];

            // Continuous option type: the retrofit string is a numeric value, and cost = initial +
            // materialCost[0] * value. For example, initial 10, unit material 5 and value 0.8 give
            // 14.
            if (dm.dm_optionType == DmMeasure.InputOptionType[0])
            {
                double x = Convert.ToDouble(instance_str[1]);
                ecm_cost[0] = Convert.ToDouble(dm.dm_initiCost) + Convert.ToDouble(dm.dm_materialCost[0]) * x;
            }
            else if (dm.dm_optionType == DmMeasure.InputOptionType[1])
            {
                // Discrete option type: the retrofit string is an index into dm_materialCost.
                // Convert.ToInt32 throws FormatException on a non-integer string such as "0.7".
                int retro = Convert.ToInt32(instance_str[1]);

                if (dm.dm_costType == Cost.BEE_EcmCostWork[0])
                {
                    ecm_cost[0] = Convert.ToDouble(dm.dm_initiCost) + Convert.ToDouble(dm.dm_materialCost[retro]);
                }
                else if (dm.dm_costType == Cost.BEE_EcmCostWork[1])
                {
                    int orig = Convert.ToInt32(instance_str[0]);
                    // This cost type charges only the price difference between the retrofit and
                    // original options. For example, materialCost[3] = 40 and materialCost[1] = 25
                    // give initial + 15; a downgrade gives a negative value that scaleCost clamps
                    // to zero.
                    ecm_cost[0] = Convert.ToDouble(dm.dm_initiCost) + (Convert.ToDouble(dm.dm_materialCost[retro]) - Convert.ToDouble(dm.dm_materialCost[orig]));
                }
                ecm_cost[2] = Convert.ToDouble(dm.dm_omCost);
            }
            ecm_cost[1] = Convert.ToDouble(dm.dm_laborHour);

            return ecm_cost;
        }

        /// <summary>
        /// Scaling ECM unit material cost, labor cost, and operation cost by ECM's influenced area size.
        /// </summary>
        /// <param name="code_idx">ECM index.</param>
        /// <param name="unit_cost">ECM unit cost. Material cost and operation cost are unit cost per area (m^2); Labor hour is unit cost per hour.</param>
        public static double[] scaleCost(int code_idx, double[] unit_cost)
        {
            double[] ecm_cost = new double[3];
            DmMeasure dm = m_measureList[code_idx];
            int idx = Building.BEE_strBuildingFloorArea.IndexOf(dm.dm_appliedArea);

            if (idx < 0)
                return ecm_cost;

            // ecm_cost now refers to the caller's unit_cost array, so the multiplications below
            // change that array in place as well as the returned value.
            ecm_cost = unit_cost;
            // Labor hours become labor cost here by multiplying by Cost.BEE_laborRate before the
            // area scaling.
            ecm_cost[1] *= Cost.BEE_laborRate;

            double area = m_areas[idx];
            // Areas at or beyond Wall_BFAT are not taken from m_areas directly but derived from
            // area slot 0 and BEE_AreaRatio[0]. For example, 1000 m² with a ratio of 0.4 gives 400
            // m².
            if (idx >= (int)Building.BEE_BuildingFloorArea_T.Wall_BFAT)
                area = m_areas[0] * Building.BEE_AreaRatio[0][idx];

            for (int i = 0; i < 3; i++)
            {
                ecm_cost[i] *= area;

                // Negative results, such as a cheaper retrofit option under the difference cost
                // type, are clamped to 0.
                if (ecm_cost[i] < 0)
                    ecm_cost[i] = 0d;
            }

            return ecm_cost;
        }

        /// <summary>
        /// Sweeps one measure through all of its candidate values while every other input stays at
        /// input_strs[0]. For each candidate it reports total energy in energy_out and {discounted
        /// savings, cost} in economic_out. Candidate 0 is the baseline, and its economic row stays
        /// {0, 0}.
        /// </summary>
        public static void getEcmDefaultEnergy(double[] economic_opt, double[] building_input,
            string[][] input_strs, double[] global, string code,
            ref string[] index_out, ref double[] energy_out, ref double[][] economic_out, ref string[] err_msgs)
        {

            List<string> err_list = new List<string>();

            int idx;
            if (m_dictionaryList.ContainsKey(code))
                idx = m_dictionaryList[code];
            else
            {
                err_list.Add("can't find input measure code, where calculate default measure saving and cost.");
                appendErrMsg(ref err_msgs, err_list);
                return;
            }


            // Process input parameter.
            string[] inputs;
            // Two codes are swept over numeric ranges: 0.6 to 0.95 in steps of 0.05 gives 8
            // strings, and 3.4 to 6.4 in steps of 0.5 gives 7 strings. Every other measure uses
            // option indices "0" to "n-1" from its option count.
            if (code == "050101")
                inputs = prepareContinuousStrings(0.6, 0.95, 0.05);
            else if (code == "050201")
                inputs = prepareContinuousStrings(3.4, 6.4, 0.5);
            else
                inputs = prepareDiscreteStrings(m_measureList[idx].dm_options.Count);

            index_out = inputs;
            energy_out = new double[inputs.Length];
            economic_out = new double[inputs.Length][];
            double[][] empirical_factor = new double[2][];
            int[][] empirical_index = new int[2][]{ 
                new int[Keyword.m_input_code.Length], new int[Keyword.m_input_code.Length] };
            string[][] simulated_factor = new string[2][]{
                new string[(int)Keyword.keyword_t.NUM_KWT], new string[(int)Keyword.keyword_t.NUM_KWT]};

            string[][] def_input_strs = new string[2][];
            // def_input_strs[0] is the caller's input_strs[0] array itself, so writing inputs[0]
            // into it changes the caller's data. The measure's dictionary position is used as its
            // position in the string array.
            def_input_strs[0] = input_strs[0];
            def_input_strs[1] = new string[Keyword.m_input_code.Length];
            def_input_strs[0][idx] = inputs[0];
            // Copies the baseline row, with candidate 0 already written in, into row 1; the loop
            // then overwrites only the measure's own slot in that row.
            Array.Copy(def_input_strs[0], def_input_strs[1], input_strs[0].Length);

            // The baseline is computed once, as stage 0, and reused for every candidate.
            parseAnInput(0, input_strs, building_input, ref empirical_index, ref simulated_factor, err_list);
            empirical_factor[0] = calculateEnergyFactor(empirical_index[0], err_list);
            Input input = new Input();
            input.createInputIdx(simulated_factor[0], err_list);
            Output out0 = calculateEnergyOnce(building_input, input, empirical_factor[0], 
                global, err_list);

            // Each energys row is {total energy, total cost} from the single-output outputEnergy
            // overload.
            double[][] energys = new double[inputs.Length][];
            energys[0] = outputEnergy(out0);
            energy_out[0] = energys[0][0];
            economic_out[0] = new double[2];
            

            // Both cost strings start at the baseline value, so getDefaultCost prices the step
            // from candidate 0 to each candidate j.
            string[] def_costs = new string[2];
            def_costs[0] = def_input_strs[0][idx];
            def_costs[1] = def_input_strs[0][idx];

            for (int j = 1; j < inputs.Length; j++)
            {
                def_input_strs[1][idx] = inputs[j];

                parseAnInput(1, def_input_strs, building_input, ref empirical_index, ref simulated_factor, err_list);
                empirical_factor[1] = calculateEnergyFactor(empirical_index[1], err_list);

                Input input2 = new Input();
                input2.createInputIdx(simulated_factor[1], err_list);

                Output out1 = calculateEnergyOnce(building_input, input2, empirical_factor[1], 
                    global, err_list);

                def_costs[1] = inputs[j];
                // getDefaultCost writes its own errors into err_msgs directly, while this method's
                // list is appended once at the end.
                double[] ecm_cost = getDefaultCost(code, def_costs, ref err_msgs);
                energys[j] = outputEnergy(out1);
                energy_out[j] = energys[j][0];
                // The savings passed on are the baseline total cost minus the candidate's total
                // cost.
                economic_out[j] = diffOutEnergy(economic_opt, ecm_cost, energys[0][1], energys[j][1]);
            }

            appendErrMsg(ref err_msgs, err_list);
        }

        /// <summary>
        /// To complete the energy analysis, EconomicScreening and LowCostOptions have to be implemented after it.
        /// </summary>
        public static bool run(double[] economic_opt, double[] actual_energy,
            double[] building_input, string[][] input_strs, double[] global_factor, double[][] ecm_cost, 
            ref double[][][] energy_cat, ref double[][][] energy_tot, 
            ref double[] economic_out, ref string[] err_msgs)
        {

            // Stays true unless rescaling to actual energy finds the simulation more than 30% away
            // from the measured total.
            bool outputIsValid = true;
            List<string> err_list = new List<string>();
            List<Output> outputs = new List<Output>();
            for (int i = 0; i < 5; i++)
                outputs.Add(new Output());

            double[][] empirical_factor = new double[2][];
            int[][] empirical_index = new int[2][]{ 
                new int[Keyword.m_input_code.Length], new int[Keyword.m_input_code.Length] };
            string[][] simulated_factor = new string[2][]{
                new string[(int)Keyword.keyword_t.NUM_KWT], new string[(int)Keyword.keyword_t.NUM_KWT]};
            // Fills both stages at once: empirical_index rows hold option indices, with -1 for
            // simulated measures, and simulated_factor rows hold keyword strings for the Input.
            parseInputs(input_strs, building_input, ref empirical_index, ref simulated_factor, err_list);

            for (int i = 0; i < 2; i++)
                empirical_factor[i] = calculateEnergyFactor(empirical_index[i], err_list);

            List<Input> list_input = indexingInputs(simulated_factor, err_list);

            outputs = calculateEnergy(building_input, list_input, 
                empirical_factor, global_factor, err_list);

            // Output slots after this call are 0 original, 1 retrofit, 2 difference, 3 relative
            // change and 4 life-cycle. The energy_cat and energy_tot arrays from the caller must
            // each have two outer entries, which this call fills.
            outputIsValid = outputEnergy(m_options[7], actual_energy,
                ref outputs, economic_opt, energy_cat, energy_tot);

            // energy_tot[1] holds cost totals and row 2 is the retrofit minus original difference,
            // so the sum is the change in annual cost across the first two energy forms.
            // economic_out must already have Cost.BEE_EconomyResult_T.NUM_ERT entries, or
            // runEconomic reports an error.
            economic_out[0] = energy_tot[1][2][0] + energy_tot[1][2][1];

            economic_out = runEconomic(input_strs, economic_opt, ecm_cost, economic_out, err_list);

            appendErrMsg(ref err_msgs, err_list);

            return outputIsValid;
        }

        /// <summary>
        /// Measures each changed input on its own. For every position where the original and
        /// retrofit strings differ, only that position takes the retrofit value, and the result
        /// goes to economic_out[i]. Rows for unchanged positions are left as the caller passed
        /// them.
        /// </summary>
        public static void runSingleEcm(double[] economic_opt, double[] actual_energy,
            double[] building_input, string[][] input_strs, double[] global, double[][] ecm_cost,
            ref double[][] economic_out, ref string[] err_msgs)
        {
            List<string> err_list = new List<string>();

            double[][] empirical_factor = new double[2][];
            int[][] empirical_index = new int[2][]{ 
                new int[Keyword.m_input_code.Length], new int[Keyword.m_input_code.Length] };
            string[][] simulated_factor = new string[2][]{
                new string[(int)Keyword.keyword_t.NUM_KWT], new string[(int)Keyword.keyword_t.NUM_KWT]};

            parseAnInput(0, input_strs, building_input, ref empirical_index, ref simulated_factor, err_list);
            empirical_factor[0] = calculateEnergyFactor(empirical_index[0], err_list);
            Input input = new Input();
            input.createInputIdx(simulated_factor[0], err_list);

            Output out0 = calculateEnergyOnce(building_input, input, empirical_factor[0],
                global, err_list);

            // Row 0 is the caller's original array and row 1 a copy, which the loop changes one
            // slot at a time and restores afterwards.
            string[][] def_input_strs = new string[2][]{ input_strs[0], new string[input_strs[0].Length] };
            Array.Copy(input_strs[0], def_input_strs[1], input_strs[0].Length);

            for (int i = 0; i < Keyword.m_input_code.Length; i++)
            {
                if (input_strs[0][i] != input_strs[1][i])
                {
                    def_input_strs[1][i] = input_strs[1][i];

                    parseAnInput(1, def_input_strs, building_input, ref empirical_index, ref simulated_factor, err_list);
                    empirical_factor[1] = calculateEnergyFactor(empirical_index[1], err_list);

                    Input input2 = new Input();
                    input2.createInputIdx(simulated_factor[1], err_list);

                    Output out1 = calculateEnergyOnce(building_input, input2, empirical_factor[1],
                        global, err_list);

                    double[][][] energy_cat = new double[2][][];
                    double[][][] energy_tot = new double[2][][];

                    // outputEnergy converts units, recalculates cost and may rescale outputs[0] in
                    // place. Only the energy values of the shared baseline are copied, so each
                    // iteration starts from the unconverted out0.
                    Output out0_a = new Output();
                    Array.Copy(out0.m_energy, out0_a.m_energy, out0.m_energy.Length);
                    List<Output> outputs = prepareOutputList();
                    outputs[0] = out0_a;
                    outputs[1] = out1;

                    outputEnergy(m_options[7], actual_energy,
                        ref outputs, economic_opt, energy_cat, energy_tot);

                    economic_out[i] = new double[3];
                    economic_out[i][0] = energy_tot[1][2][0] + energy_tot[1][2][1];

                    string[][] def_input = new string[2][] { def_input_strs[0], def_input_strs[1] };

                    // Only position i differs between the two rows here, so runEconomic totals the
                    // cost of that single input change.
                    economic_out[i] = runEconomic(def_input, economic_opt, ecm_cost, economic_out[i], err_list);
                
                    // Restoring the slot keeps the next iteration a single-change comparison
                    // against the original.
                    def_input_strs[1][i] = input_strs[0][i];
                }
            }

            appendErrMsg(ref err_msgs, err_list);
        }

        public static double runUncertainty(double[] simulated, double[] measured)
        {
            // Returns (simulated - measured) / measured, with the second component divided by 3.6
            // before summing. For example, simulated {100, 36} and measured {90, 36} give (110 -
            // 100) / 100 = 0.1.
            double simulatedTotal = simulated[0] + simulated[1] / 3.6;
            double measuredTotal = measured[0] + measured[1] / 3.6;
            return (simulatedTotal - measuredTotal) / measuredTotal;
        }

        private static double[] runEconomic(string[][] input_strs, double[] eco_opt, double[][] ecm_cost, double[] economic,
            List<string> err_list)
        {
            double[] economic_out = economic;
            double[] total_cost = new double[3];

            // Three checks leave the economic array unchanged and add an error: the cost table
            // must have one row per loaded measure, the output must have NUM_ERT entries, and each
            // row must have exactly 3 entries.
            if (ecm_cost.Length != m_measureList.Count)
            {
                err_list.Add("Error! The input ECM number for cost data does not match with program required ECM number.");
                return economic_out;
            }

            if (economic.Length != (int)Cost.BEE_EconomyResult_T.NUM_ERT)
            {
                err_list.Add("The output ecomonic data should be dimension of " + (int)Cost.BEE_EconomyResult_T.NUM_ERT + ".");

                return economic_out;
            }

            for (int i = 0; i < m_measureList.Count; i++)
            {
                if (ecm_cost[i].Length != 3)
                {
                    err_list.Add("Error! The input ECM number for cost data does not match with program required ECM number.");
                    return economic_out;
                }

                // Adds a measure's three cost entries to the total only where its original and
                // retrofit strings differ, so unchanged measures cost nothing.
                if (input_strs[0][i] != input_strs[1][i])
                {
                    for (int j = 0; j < 3; j++)
                        total_cost[j] += ecm_cost[i][j];
                }
            }

            // Algorithm.payBackPeriod receives the economic array, whose slot 0 the callers have
            // already set to the annual cost difference.
            economic_out = Algorithm.payBackPeriod(eco_opt, total_cost, economic, err_list);

            return economic_out;
        }

        /// <summary>
        /// Public wrapper that runs the same checks and payback calculation and appends its errors
        /// to the caller's messages.
        /// </summary>
        public static double[] runEconomic(string[][] input_strs, double[] eco_opt, double[][] ecm_cost,
            double[] economic, ref string[] err_msgs)
        {
            List<string> err_list = new List<string>();

            double[] economic_out = runEconomic(input_strs, eco_opt, ecm_cost, economic, err_list);
            
            appendErrMsg(ref err_msgs, err_list);

            return economic_out;
        }


        private static int[] indexingOptions(string[] option_str, List<string> err_list)
        {
            // Each option string is matched against its list of allowed strings and stored as its
            // position there. An unmatched string leaves index 0 and adds an error, so later
            // lookups still run with the first allowed option.
            int[] opt_in = new int[(int)interf.BEE_AnalysisOptionType_T.NUM_AO];

            for (int i = 0; i < (int)interf.BEE_AnalysisOptionType_T.NUM_AO; i++)
            {
                bool haveDone = false;

                for (int j = 0; j < interf.BEE_strAnalysisOptions[i].Length; j++)
                {
                    if (option_str[i] == interf.BEE_strAnalysisOptions[i][j])
                    {
                        opt_in[i] = j;
                        haveDone = true;
                        break;
                    }
                }

                if (!haveDone)
                    err_list.Add("Can not find parameter option input for " + interf.BEE_strAnalysisOptionType[i] + "! Please check you parameter option input.");
            }

            return opt_in;
        }

        private static List<Input> indexingInputs(string[][] input_strs, List<string> err_list)
        {
            List<Input> list_inputs = new List<Input>();

            // Builds Input 0 from the original keyword strings and Input 1 from the retrofit
            // strings.
            for (int idx = 0; idx < 2; idx++)
            {
                Input input = new Input();
                input.createInputIdx(input_strs[idx], err_list);
                list_inputs.Add(input);
            }

            return list_inputs;
        }


        private static List<Output> calculateEnergy(double[] building_input, List<Input> list_inputs, double[][] empirical, double[] global, List<string> err_list)
        {
            // Five slots are prepared, but only the first two are filled here; outputEnergy
            // derives the other three.
            List<Output> outputs = prepareOutputList();

            for (int i = 0; i < 2; i++)
                outputs[i] = calculateEnergyOnce(building_input, list_inputs[i], empirical[i], global, err_list);

            return outputs;
        }

        private static Output calculateEnergyOnce(double[] building_input, Input input, double[] empirical,
            double[] global, List<string> err_list)
        {
            // Both values come from option slot 0, so m_options must be set before any energy
            // calculation.
            string buildingType = interf.BEE_strAnalysisOptions[0][m_options[0]];
            int buildingIdx = m_options[0];

            Output output = m_al.process(buildingType, m_buildingInfo, input, empirical, global, err_list);

            // Refrigeration is added only when the building option index is 0 and
            // building_input[6] is positive, the same input that prepareBuildingArea turns into
            // ratio 7.
            if (buildingIdx == 0 && building_input[6] > 0)
                m_al.processRefrigeration(buildingType, output, err_list);

            return output;
        }

        private static List<Output> prepareOutputList()
        {
            List<Output> outputs = new List<Output>();

            for (int i = 0; i < 5; i++)
            {
                outputs.Add(new Output());
            }

            return outputs;
        }

        private static void queryEnergyRate(List<string> err_list, int building_type)
        {
            double[] electricPrice = new double[3];
            // The climate zone is fixed, so the three queried electricity prices are the same for
            // every building. Energy.avgEleRate then averages them according to the building type.
            interf.BEE_ClimateZone_T climateZone = interf.BEE_ClimateZone_T.BEE_SANFRANCISCO;

            m_query.queryTable(climateZone, electricPrice, err_list);

            m_energyRate[0] = Energy.avgEleRate(electricPrice, (interf.BEE_Building_T)building_type);
            m_energyRate[1] = Energy.BEE_gasRate;
        }

        private static bool outputEnergy(int use_actual, double[] actual_energy,
            ref List<Output> outputs, double[] economic_opt, 
            double[][][] energy_cat, double[][][] energy_tot)
        {

            bool outputIsValid = true;

            // Units are converted before costs are calculated, and costs before the actual-energy
            // rescaling, which reads m_energy and recalculates cost for slot 0.
            outputs[0].unitConversion();
            outputs[1].unitConversion();

            outputs[0].calcEnergyCost(m_energyRate);
            outputs[1].calcEnergyCost(m_energyRate);

            if (use_actual == 1)
                outputIsValid = outputActualEnergy(ref outputs, actual_energy);

            // These are recomputed after any rescaling, so the difference, relative change and
            // life-cycle slots use the actual-based original and retrofit outputs.
            outputs[2] = outputs[1] - outputs[0];
            outputs[3] = outputs[2] / outputs[0];
            outputs[4] = Output.calcLifeCycleOutput(outputs[2], economic_opt);

            for (int i = 0; i < 5; i++)
            {
                outputs[i].calcTotalEnergy();
            }

            // The result arrays refer to each Output's own arrays rather than copies. Layer 0
            // holds energy, layer 1 cost, and each has one row per output slot.
            energy_cat[0] = new double[5][];
            energy_tot[0] = new double[5][];
            energy_cat[1] = new double[5][];
            energy_tot[1] = new double[5][];

            for (int i = 0; i < 5; i++)
            {
                energy_cat[0][i] = outputs[i].m_energy;
                energy_tot[0][i] = outputs[i].m_energyTotal;
                energy_cat[1][i] = outputs[i].m_energyCost;
                energy_tot[1][i] = outputs[i].m_energyTotalCost;
            }

            return outputIsValid;
        }

        private static double[] outputEnergy(Output output_in)
        {

            output_in.unitConversion();
            output_in.calcEnergyCost(m_energyRate);
            output_in.calcTotalEnergy();

            double[] energy_out = new double[2];
            // Total energy adds the first form to the second form divided by 3.6, as in
            // runUncertainty. Total cost is the sum of the first two cost totals.
            energy_out[0] = output_in.m_energyTotal[0] + output_in.m_energyTotal[1] / 3.6;
            energy_out[1] = output_in.m_energyTotalCost[0] + output_in.m_energyTotalCost[1];

            return energy_out;
        }

        private static bool outputActualEnergy(ref List<Output> outputs, double[] actual_energy)
        {

            bool outputValid = true;

            double[] energyProp = new double[12];

            outputs[0].calcTotalEnergy();
            // Compares simulated and actual values for energy form 0 only. For example, a
            // simulated 100 against an actual 135 gives 0.35, above 0.3, so the result is marked
            // invalid but is still rescaled.
            double diffRatio = (actual_energy[0] - outputs[0].m_energyTotal[0]) / outputs[0].m_energyTotal[0];

            if (Math.Abs(diffRatio) > 0.3)
                outputValid = false;

            for (int i = 0; i < 12; i++)
            {
                int energy_form = (int)Keyword.m_energy_form[i];
                // Stores each of the 12 categories as its share of its own energy form's simulated
                // total. A zero form total gives NaN or infinity here.
                energyProp[i] = outputs[0].m_energy[i] / outputs[0].m_energyTotal[energy_form];
            }

            outputs[2] = outputs[1] - outputs[0];
            // The relative change is taken from the simulated outputs before slot 0 is replaced,
            // so the retrofit keeps the simulated percentage change.
            outputs[3] = outputs[2] / outputs[0];

            for (int i = 0; i < 12; i++)
            {
                int energy_form = (int)Keyword.m_energy_form[i];
                // Spreads the actual value for each form over its categories by the simulated
                // shares. For example, a share of 0.25 of an actual 400 gives 100.
                outputs[0].m_energy[i] = actual_energy[energy_form] * energyProp[i];
            }

            outputs[0].calcEnergyCost(m_energyRate);

            // The retrofit becomes the actual-based original scaled by (1 + relative change).
            outputs[1] = outputs[0] + outputs[0] * outputs[3];

            return outputValid;
        }

        private static double[] diffOutEnergy(double[] economic_opt, double[] ecm_cost,
            double orig_total, double retro_total)
        {
            double[] diffOut = new double[2];
            // Cost is material plus labor plus the discounted sum of annual operation and
            // maintenance, using the two economic options as the discount inputs.
            diffOut[1] = ecm_cost[1] + ecm_cost[0] +
                Algorithm.calculateDiscountSum(ecm_cost[2], economic_opt[0], economic_opt[1]);
            // Savings are the discounted sum of the annual cost reduction from original to
            // retrofit; a costlier retrofit gives a negative value.
            diffOut[0] = Algorithm.calculateDiscountSum(orig_total - retro_total, economic_opt[0], economic_opt[1]);

            return diffOut;
        }

        public static void prepareBuildingArea(double[] building_input)
        {
            // building_input[0] and building_input[1] fill the first two area slots and
            // building_input[2] fills ratio 6. Ratio 7 is a 0 or 1 flag set from whether
            // building_input[6] is positive.
            m_areas[0] = building_input[0];
            m_areas[1] = building_input[1];
            m_ratios[6] = building_input[2];
            if (building_input[6] <= 0)
                m_ratios[7] = 0;
            else
                m_ratios[7] = 1;

            // Needs m_options[0] for the building type, so it runs after the options are indexed;
            // the extrapolated areas are then handed to the algorithm.
            m_areas = Building.extrpolateAreas((interf.BEE_Building_T)m_options[0], m_areas, m_ratios);
            m_al.setAreas(m_areas, m_ratios);
        }


        private static string[] copyErrMsg(List<string> err_list)
        {
            // Builds a new array, so whatever the caller passed in err_msgs is discarded.
            string[] err_msgs = new string[err_list.Count];

            for (int i = 0; i < err_list.Count; i++)
            {
                err_msgs[i] = err_list[i];
            }

            return err_msgs;
        }

        private static void appendErrMsg(ref string[] err_msgs, List<string> err_list)
        {
            // err_msgs must not be null because its Length is read here. The array is grown and
            // the new messages are added after the existing ones.
            int oldLen = err_msgs.Length;
            Array.Resize<string>(ref err_msgs, err_list.Count + oldLen);

            for (int i = 0; i < err_list.Count; i++)
            {
                err_msgs[oldLen + i] = err_list[i];
            }
        }

        public static void initializeProgram(string[] system_str, double[] building_input, 
            string[] opt_str, ref string[] err_msg)
        {
            List<string> err_list = new List<string>();

            // Query input index and do preparation and input parameters.
            m_options = indexingOptions(opt_str, err_list);
            // Options are indexed first because the measure query, energy rate and area steps
            // below all read m_options.
            m_al.setOptions(m_options);

            // Connect to measure database
            m_query.setConnWords(system_str[0]);
            // The connection must be open before the measure and group queries below.
            m_query.connect();

            // query measur features.
            m_measureList = new List<DmMeasure>();
            m_dictionaryList = new Dictionary<string, int>();
            m_query.queryMeasures((interf.BEE_MeasureTable_T)m_options[6],
                (interf.BEE_Building_T)m_options[0], m_measureList, m_dictionaryList, err_list);

            // query measur group features.
            m_groupList = new List<DmMeasureGroup>();
            m_groupDictionaryList = new Dictionary<string, int>();
            m_query.queryMeasureGroups((interf.BEE_Building_T)m_options[0],
                m_groupList, m_groupDictionaryList, err_list);

            // query energy rate
            queryEnergyRate(err_list, m_options[0]);

            // calculate building floor area including first floor area,
            // top floor area total floor area and heights

            prepareBuildingArea(building_input);

            // Assign building info
            for (int i = 0; i < 6; i++)
            {
                // building_input must have at least 13 entries, because entries 7 to 12 become the
                // building info.
                m_buildingInfo[i] = building_input[7 + i];
            }

            // err_msg is replaced only when errors occurred; otherwise the caller's array is left
            // as it was.
            if (err_list.Count > 0)
                err_msg = copyErrMsg(err_list);

        }

        public static void terminateProgram()
        {
            // Disconnects, drops all state, forces a collection, and then rebuilds empty state
            // like the static constructor. m_options stays null and m_buildingInfo keeps its
            // values until the next initializeProgram.
            m_query.disconnect();

            m_options = null;
            m_factor = null;
            m_areas = null;
            m_ratios = null;
            m_energyRate = null;

            m_query = null;
            m_al = null;

            m_measureList = null;
            m_dictionaryList = null;

            m_groupList = null;
            m_groupDictionaryList = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();

            m_factor = new double[(int)Keyword.energy_cat_t.NUM_ECT];
            m_areas = new double[(int)Building.BEE_BuildingFloorArea_T.NUM_BFAT];
            m_ratios = new double[(int)Building.BEE_BuildingFloorArea_T.NUM_BFAT];
            m_energyRate = new double[(int)Keyword.energy_form_t.NUM_EFT];

            m_query = new Query();
            // The new Algorithm is built with null options and gets real ones only through
            // setOptions in initializeProgram.
            m_al = new Algorithm(ref m_query, ref m_options);

            m_measureList = new List<DmMeasure>();
            m_dictionaryList = new Dictionary<string, int>();

            m_groupList = new List<DmMeasureGroup>();
            m_groupDictionaryList = new Dictionary<string, int>();
        }

        public static measure getOneMeasure(string code, ref string[] err_msg)
        {
            measure mea = new measure();

            // An unknown code returns an empty measure and appends an error instead of throwing.
            if (m_dictionaryList.ContainsKey(code))
            {
                int mea_idx = m_dictionaryList[code];
                DmMeasure dm = m_measureList[mea_idx];

                mea.code = dm.dm_code;

                mea.description = new string[]{ dm.dm_description, dm.dm_descriptionCN };
                mea.text = new string[] { dm.dm_text, dm.dm_textCN };

                mea.options = new string[2][];
                // Discrete measures expose both option lists and default to option "0". Of the
                // measures without options, only the two continuous codes get numeric defaults,
                // matching the ranges swept in getEcmDefaultEnergy.
                if (dm.dm_options != null)
                {
                    mea.options[0] = dm.dm_options.ToArray();
                    mea.options[1] = dm.dm_optionsCN.ToArray();
                    mea.numOptions = dm.dm_options.Count();
                    mea.defaultValue = "0";
                }
                else
                {
                    if (dm.dm_code == "050101")
                        mea.defaultValue = "0.7";
                    else if (dm.dm_code == "050201")
                        mea.defaultValue = "4.6";
                }

                mea.control = dm.dm_control;
                mea.lowcost = dm.dm_lowCost;
            }
            else
            {
                List<string> err_list = new List<string>();
                err_list.Add("Can't not find related measure based on measure code input. Please check your measure code.");
                appendErrMsg(ref err_msg, err_list);
            }

            return mea;
        }

        /// <summary>
        /// Get one measure list.
        /// </summary>
        /// <param name="code">Input measure group code, queriable.</param>
        /// <param name="err_msg">Output list of error message if there are.</param>
        /// <returns>Outpot measure group value.</returns>
        public static group getOneGroup(string code, ref string[] err_msg)
        {
            group gro = new group();

            // An unknown group code returns an empty group and appends an error.
            if (m_groupDictionaryList.ContainsKey(code))
            {
                int gro_idx = m_groupDictionaryList[code];
                DmMeasureGroup dm = m_groupList[gro_idx];

                gro.code = dm.dm_code;
                gro.text = new string[] { dm.dm_groupName, dm.dm_groupNameCN };
            }
            else
            {
                List<string> err_list = new List<string>();
                err_list.Add("Can't not find related measure based on measure group code input. Please check your measure group code.");
                appendErrMsg(ref err_msg, err_list);
            }

            return gro;
        }

        public static void parseInputs(string[][] inputs, double[] continuous,
            ref int[][] empirical, ref string[][] simulated, List<string> err_list)
        {

            // Stage 0 parses the original strings and stage 1 the retrofit strings, each into its
            // own row of the two output arrays.
            for (int stage = 0; stage < 2; stage++)
            {
                parseAnInput(stage, inputs, continuous, ref empirical, ref simulated, err_list);
            }
        }

        /// <summary>
        /// Parse original and retrofit input to an input indexing.
        /// Using it with foreach loop.
        /// </summary>
        /// <param name="stage"> 0 is original, 1 is retrofit.</param>
        /// <param name="inputs"> 
        /// Original and retrofit input string array pair.
        /// inputs[0]: original input; inputs[1]: retrofit input.
        /// </param>
        /// <param name="continuous"> 
        /// Continuous input of building list:
        /// continuous[0]: building area; 
        /// continuous[1]: top floor area; 
        /// continuous[2]: plug and lighting ratio;
        /// continuous[3]: floor UValue; 
        /// continuous[4]: roof UValue; 
        /// continuous[5]: wall UValue. 
        /// </param>
        /// <param name="empirical"> Empirical index input array. </param>
        /// <param name="simulated"> Simulated factor of decimal input. </param>
        private static void parseAnInput(int stage, string[][] inputs, double[] continuous,
            ref int[][] empirical, ref string[][] simulated, List<string> err_list)
        {
            // Sum of window infiltration effects at stage 1, which scales the roof infiltration.
            // roofInfilIsCal makes sure that value is written only once per call.
            double infilRoofRedu = 0;
            bool roofInfilIsCal = false;

            for (int idx = 0; idx < Keyword.m_input_code.Length; idx++)
            {
                // Every input code must be in the dictionary. The first missing one adds an error
                // and stops parsing, so later positions keep values from earlier calls.
                if (m_dictionaryList.ContainsKey(Keyword.m_input_code[idx]))
                {

                    int measureIdx = m_dictionaryList[Keyword.m_input_code[idx]];

                    if (m_measureList[measureIdx].dm_measureType == DmMeasure.MeasureType[0])
                    {

                        int iSimIdx = Keyword.m_keyword.IndexOf(Keyword.m_input_code[idx]);
                        // Marks the measure as simulated so that calculateEnergyFactor skips it;
                        // its effect comes from the Input instead.
                        empirical[stage][measureIdx] = -1;

                        if (Convert.ToInt32(Keyword.m_input_code[idx]) == 30102)
                        {
                            if (stage == 0)
                                simulated[stage][iSimIdx] = Convert.ToString(continuous[3]);
                            else
                            {
                                // The retrofit step is the retrofit option index minus the
                                // original one, clamped at 0. For example, "1" to "3" gives 2
                                // steps, and 0.04 per step gives 0.08 for calculateNewUValue.
                                int inputIdx = Convert.ToInt32(inputs[1][idx]) - Convert.ToInt32(inputs[0][idx]);
                                if (inputIdx < 0)
                                    inputIdx = 0;

                                double newUValue = Algorithm.calculateNewUValue(continuous[3],
                                    Algorithm.UValue_T.WALL_UVT, inputIdx * 0.04);

                                // The new value is floored at 0.27 for this code, and the roof
                                // code below uses a floor of 0.25.
                                if (newUValue < 0.27)
                                    simulated[stage][iSimIdx] = Convert.ToString(0.27);
                                else
                                    simulated[stage][iSimIdx] = Convert.ToString(newUValue);
                            }
                        }
                        else if (Convert.ToInt32(Keyword.m_input_code[idx]) == 30302)
                        {
                            if (stage == 0)
                                simulated[stage][iSimIdx] = Convert.ToString(continuous[4]);
                            else
                            {
                                int inputIdx = Convert.ToInt32(inputs[1][idx]) - Convert.ToInt32(inputs[0][idx]);
                                if (inputIdx < 0)
                                    inputIdx = 0;

                                double newUValue = Algorithm.calculateNewUValue(continuous[4],
                                    Algorithm.UValue_T.ROOF_UVT, inputIdx * 0.04);

                                if (newUValue < 0.25)
                                    simulated[stage][iSimIdx] = Convert.ToString(0.25);
                                else
                                    simulated[stage][iSimIdx] = Convert.ToString(newUValue);
                            }
                        }
                        else if (!(Convert.ToInt32(Keyword.m_input_code[idx]) < 30201 || Convert.ToInt32(Keyword.m_input_code[idx]) > 30210))
                        {

                            // The way to solve plastic window roof issues:
                            //   Since all the input shows reduliarity of windows infiltration, we will give a unilateral 
                            //     infiltration reduction for roof infiltration.
                            //   Calcuating method: roofInfil = roofInfil * (1-sum(windowInfil_improved))
                            if (stage == 0)
                            {
                                // At stage 0 only the first window code writes the baseline
                                // infiltration from continuous[5].
                                if (Convert.ToInt32(Keyword.m_input_code[idx]) == 30201)
                                    simulated[stage][iSimIdx] = Convert.ToString(continuous[5]);
                            }
                            else
                            {
                                int inputIdx = Convert.ToInt32(inputs[1][idx]) - Convert.ToInt32(inputs[0][idx]);
                                if (inputIdx < 0)
                                    inputIdx = 0;

                                infilRoofRedu += Convert.ToDouble(m_measureList[measureIdx].dm_effects[inputIdx]);
                            }

                        }
                        else
                        {
                            if (iSimIdx < 0)
                            {
                                err_list.Add("Error happens when indexing input measure code: " + Keyword.m_input_code[idx] + " to acqure simulated results.");
                                return;
                            }

                            // Other simulated measures pass their input string unchanged as the
                            // keyword value.
                            simulated[stage][iSimIdx] = inputs[stage][idx];

                            // The first simulated code above 30210 writes the roof infiltration
                            // once, scaled as continuous[5] * (1 - sum of window effects). For
                            // example, 1.2 with effects 0.1 and 0.15 gives 0.9. The slot is the
                            // keyword slot, as at stage 0.
                            if (Convert.ToInt32(Keyword.m_input_code[idx]) > 30210 && roofInfilIsCal == false)
                            {
                                simulated[stage][Keyword.m_keyword.IndexOf("030201")] =
                                    Convert.ToString(continuous[5] * (1 - infilRoofRedu));
                                roofInfilIsCal = true;
                            }
                        }
                    }
                    else
                    {
                        // Empirical measures store their option index at the measure's dictionary
                        // position, not at the input position.
                        int int_input = Convert.ToInt32(inputs[stage][idx]);
                        empirical[stage][measureIdx] = int_input;
                    }
                }
                else
                {
                    err_list.Add("Error happens when parsing input measure code: " + Keyword.m_input_code[idx]);
                    return;
                }

            }
        }


        public static double[] calculateEnergyFactor(int[] empirical, List<string> err_list)
        {
            // Twelve energy-category factors, to which each empirical measure adds its effect
            // value.
            double[] factor = new double[12];

            for (int i = 0; i < m_measureList.Count; i++)
            {
                // empirical must have at least as many entries as there are loaded measures. A
                // negative value means the measure is simulated or has no index, and it is
                // skipped.
                int input_idx = empirical[i];
                // self define measure, contiue.
                if (input_idx < 0)
                {
                    continue;
                }

                double effect_val = Convert.ToDouble(m_measureList[i].dm_effects[input_idx]);

                int ratioIdx = Building.BEE_strBuildingFloorArea.IndexOf(m_measureList[i].dm_appliedArea);

                if (ratioIdx >= (int)Building.BEE_BuildingFloorArea_T.Wall_BFAT)
                {
                    // Effects for areas at or beyond Wall_BFAT are weighted by that area's ratio.
                    // For example, 0.1 with a ratio of 0.5 adds 0.05.
                    effect_val = effect_val * m_ratios[ratioIdx];
                }

                // A measure with no listed energy categories adds its effect to every category in
                // Keyword.m_energy_cat.
                if (m_measureList[i].dm_influEnergy == null)
                {
                    for (int j = 0; j < Keyword.m_energy_cat.Count; j++)
                    {
                        factor[j] += effect_val;
                    }
                }
                else
                {
                    for (int j = 0; j < m_measureList[i].dm_influEnergy.Count; j++)
                    {
                        int idx = Keyword.m_energy_cat.IndexOf(m_measureList[i].dm_influEnergy[j]);
                        if (idx < 0)
                        {
                            err_list.Add("Error happens when indexing input measure code: " + m_measureList[i].dm_code + " to acqure energy category " + m_measureList[i].dm_influEnergy[j] + ".");
                            // An unknown category stops the whole calculation and returns the
                            // factors summed so far.
                            return factor;

                        }
                        factor[idx] += effect_val;
                    }
                }
            }
            return factor;
        }

        public static void validateEnergyFactor(ref double[][] factor)
        {
            // Raises each factor in row 1 to at least the matching factor in row 0. For example,
            // 0.1 and 0.2 become 0.2 and 0.2.
            for (int i = 0; i < factor[0].Length; i++)
            {
                if (factor[0][i] > factor[1][i])
                    factor[1][i] = factor[0][i];
            }
        }

        public static string[] prepareContinuousStrings(double lower, double upper, double interval)
        {
            // Convert.ToInt32 rounds to the nearest integer, which absorbs floating-point error in
            // the division. For example, (0.95 - 0.6) / 0.05 gives 7 steps and 8 strings, both
            // ends included.
            int eleTotalCnt = Convert.ToInt32((upper - lower) / interval);
            string[] strs = new string[eleTotalCnt + 1];

            for (int i = 0; i <= eleTotalCnt; i++)
                strs[i] = Convert.ToString(lower + i * interval);

            return strs;
        }

        public static string[] prepareDiscreteStrings(int len)
        {
            // Produces "0" to "len-1" as option index strings; a len of 0 gives an empty array.
            string[] strs = new string[len];

            for (int i = 0; i < len; i++)
                strs[i] = Convert.ToString(i);

            return strs;
        }

    }
}
