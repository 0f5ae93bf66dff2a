using System;
using System.Collections.Generic;
using System.Linq;
using interfaces;

namespace retrofit
{
    public class Input
    {
        // These will identify the targeted values
        public int[] m_inputIndex;
        /// <summary>
        /// Indexed as [bound][keyword]: row 0 holds lower indices, row 1 upper indices, one column
        /// per keyword.
        /// </summary>
        public int[][] m_groupIndex;

        public string[] m_strInput;
        
        public List<retrofit.DmMeasure> m_measureList;
        /// <summary>
        /// Kept at two or more entries from construction, because code reading it uses entries
        /// [i-1] and [i].
        /// </summary>
        public List<Dictionary<string, int>> m_dictionaryList;

        // This is a new function, for adjusting the indices of inputs.
        public void createInputIdx(string[] input_strs, List<string> err_msgs)
        {
            // Exactly 16 inputs are expected, one per keyword in keyword order; any other count
            // adds an error and leaves all indices unchanged.
            if (input_strs.Length != (int)Keyword.keyword_t.NUM_KWT)
                err_msgs.Add("The input variable dimension does not match with ECMs dimension");
            else
            {
                for (int iKW = 0; iKW < (int)Keyword.keyword_t.NUM_KWT; iKW++)
                {
                    string input_str = input_strs[iKW];
                    // The keyword is taken from the loop position, so input_strs must be ordered
                    // the same way as the keyword enumeration.
                    m_inputIndex[iKW] = createAnIdx(input_str, (Keyword.keyword_t)iKW, err_msgs);
                    
                    int[] bounds = createLowerUpperIdx(input_str, (Keyword.keyword_t)iKW, err_msgs);
                    m_groupIndex[(int)(InputBound_T.Lower_IBT)][iKW] = bounds[(int)(InputBound_T.Lower_IBT)];
                    m_groupIndex[(int)(InputBound_T.Upper_IBT)][iKW] = bounds[(int)(InputBound_T.Upper_IBT)];
                }
                // The array is kept by reference, not copied.
                m_strInput = input_strs;
            }
        }

        public Input() // Constructor method
        {
            m_inputIndex = new int[(int)Keyword.keyword_t.NUM_KWT];
            m_groupIndex = new int[(int)(InputBound_T.NUM_IBT)][] {
                new int[(int)Keyword.keyword_t.NUM_KWT], //lower group index 
                new int[(int)Keyword.keyword_t.NUM_KWT]  //upper group index
            };

            m_strInput = new string[(int)Keyword.keyword_t.NUM_KWT];

            m_measureList = new List<DmMeasure>();
            m_dictionaryList = new List<Dictionary<string, int>>();

            // The reason that count is 2 is that the middle deprecated code is using [i-1] and [i], so 
            // we need count to be at least 2
            m_dictionaryList.Add(new Dictionary<string, int>());
            m_dictionaryList.Add(new Dictionary<string, int>());
        }

        // Convert user input text into index
        // Return integer value >= 0 if the requested input was found
        // Return integer value < 0 if the input could not be found        
        public static int createAnIdx(string input_str, Keyword.keyword_t kw, List<string> err_msgs)
        {
            // Matching is done only against the selected options of this keyword, and the index
            // returned points into the full option list for that keyword.
            int iKW = (int)kw;
            int input_idx = -1;
            // find the exact index
            for (int iInput = 0; iInput < Keyword.m_inputs_selected_num[iKW]; iInput++)
            {
                int ind = Keyword.m_inputs_selected[iKW][iInput];
                // An exact string comparison, so "1.0" does not match "1".
                if (input_str == Keyword.m_inputs[iKW][ind])
                {
                    input_idx = ind;
                    break;
                }
            }

            // With no exact match, string inputs return -1, while numeric inputs fall back to the
            // nearest selected option.
            if (input_idx < 0)
            {
                // Character strings require exact matches.  Numbers can be interpolated.
                if (interfaces.interf.BEE_enumMeasureInputType[iKW] == interfaces.interf.BEE_Input_T.BIT_STR)
                    return input_idx;

                // if there is no close value
                input_idx = distance(input_str, kw);

                // 06/11/2011, if the code goes here, it indicates something wrong
                if (input_idx <= 0)
                    return input_idx;
            }
            return input_idx;
        }

        // lower and upper bound are obtained by input file
        public static int[] createLowerUpperIdx(string input_str, Keyword.keyword_t kw, List<string> err_msgs)
        {
            int iKW = (int)kw;
            int input_idx = -1;
            // return the value [lower idx, upper idx]
            int[] bounds = new int[(int)InputBound_T.NUM_IBT];

            for (int iInput = 0; iInput < Keyword.m_inputs_selected_num[iKW]; iInput++)
            {
                int ind = Keyword.m_inputs_selected[iKW][iInput];
                // String keywords compare as text, so a text value reaches the error below.
                if (interfaces.interf.BEE_enumMeasureInputType[iKW] == interfaces.interf.BEE_Input_T.BIT_STR ?
                    input_str == Keyword.m_inputs[iKW][ind] : Convert.ToDouble(input_str) == Convert.ToDouble(Keyword.m_inputs[iKW][ind]))
                {
                    input_idx = ind;
                    bounds[(int)InputBound_T.Lower_IBT] = input_idx;
                    bounds[(int)InputBound_T.Upper_IBT] = input_idx;
                    break;
                }
            }

            // With no exact numeric match, string keywords report an error and return [0, 0];
            // numeric inputs get the selected options that bracket them.
            if (input_idx < 0)
            {
                // Character strings require exact matches.  Numbers can be interpolated.
                if (interfaces.interf.BEE_enumMeasureInputType[iKW] == interfaces.interf.BEE_Input_T.BIT_STR)
                {
                    err_msgs.Add("Unknown input: '" + input_str +
                      "' is found for ECM keyword: " + Keyword.m_keyword[iKW] +
                      ". The program is terminated");

                    return bounds;
                }

                // if there is no close value
                bounds = lowerUpper(input_str, kw);
                // 06/11/2011, if the code goes here, it indicates something wrong
                if (bounds[(int)InputBound_T.Lower_IBT] < 0 || bounds[(int)InputBound_T.Upper_IBT] < 0)
                {
                    err_msgs.Add("Unknown input: '" + input_str +
                    "' is found for ECM keyword: " + Keyword.m_keyword[iKW] +
                    ". The program is terminated");
                }

                return bounds;
            }

            return bounds;
        }

        public enum InputBound_T
        {
            Lower_IBT, Upper_IBT,
            NUM_IBT
        }

        // This function return the existing nearby value
        private static int distance(string input, Keyword.keyword_t kw)
        {            
            int iKW = (int) kw;
            // Assumes the selected options are sorted ascending by numeric value; starts at 1 so
            // each step compares a neighbouring pair.
            for (int iInput = 1; iInput < Keyword.m_inputs_selected_num[iKW]; iInput++)
            {
                int output1 = Keyword.m_inputs_selected[iKW][iInput - 1];
                int output2 = Keyword.m_inputs_selected[iKW][iInput];

                double data1 = Convert.ToDouble(input);
                double data2 = Convert.ToDouble(Keyword.m_inputs[iKW][output1]);
                double data3 = Convert.ToDouble(Keyword.m_inputs[iKW][output2]);
                // An input at or below the smallest option snaps to the first option.
                if (iInput == 1 & data1 <= data2)
                    // I know m_inputs_selected[kw][iInput-1] has just index whereas m_inputs[kw][ind] has real value
                    // We should be careful
                    return Keyword.m_inputs_selected[iKW][iInput - 1];

                // An input at or above the largest option snaps to the last option.
                if (iInput == Keyword.m_inputs_selected_num[iKW] - 1 & data1 >= data3)
                    return Keyword.m_inputs_selected[iKW][iInput];

                if (data1 >= data2 & data1 < data3)
                {
                    // A tie goes to the upper option: with options 10 and 20, an input of 15
                    // returns the index for 20.
                    if (data1 - data2 >= data3 - data1)
                        return Keyword.m_inputs_selected[iKW][iInput];
                    if (data1 - data2 < data3 - data1)
                        return Keyword.m_inputs_selected[iKW][iInput - 1];
                }
            }
                 
            // Reached when there is a single selected option, which is then the nearest.
            return Keyword.m_inputs_selected[iKW][0];
        }

        // This function returns the pair of upper & lower bound
        // if the output is corresponding one of inputs, both are same value
        // Some duplication with distance function, but this function returns int and from input data
        private static int[] lowerUpper(string input, Keyword.keyword_t kw)
        {
            int iKW = (int)kw;
            int[] output = new int[(int)InputBound_T.NUM_IBT];
            for (int iInput = 1; iInput < Keyword.m_inputs_selected_num[iKW]; iInput++)
            {
                int input1 = Keyword.m_inputs_selected[iKW][iInput - 1];
                int input2 = Keyword.m_inputs_selected[iKW][iInput];

                double data1 = Convert.ToDouble(input);
                double data2 = Convert.ToDouble(Keyword.m_inputs[iKW][input1]);
                double data3 = Convert.ToDouble(Keyword.m_inputs[iKW][input2]);
                // An input below the range gets both bounds set to the first option, so callers
                // see an exact match at the edge.
                if (iInput == 1 & data1 <= data2)
                {
                    // I know m_inputs_selected[kw][iInput-1] has just index whereas m_inputs[kw][ind] has real value
                    // We should be careful
                    output[(int)InputBound_T.Lower_IBT] = Keyword.m_inputs_selected[iKW][iInput - 1];
                    output[(int)InputBound_T.Upper_IBT] = Keyword.m_inputs_selected[iKW][iInput - 1];
                    return output;
                }

                if (iInput == Keyword.m_inputs_selected_num[iKW] - 1 & data1 >= data3)
                {
                    int last = Keyword.m_inputs_selected[iKW][iInput];
                    output[(int)InputBound_T.Lower_IBT] = last;
                    output[(int)InputBound_T.Upper_IBT] = last;
                    return output;
                }

                // An input inside a gap gets the two neighbouring options: with options 10 and 20,
                // an input of 13 gives lower = index of 10 and upper = index of 20.
                if (data1 >= data2 & data1 < data3)
                {
                    output[(int)InputBound_T.Lower_IBT] = Keyword.m_inputs_selected[iKW][iInput - 1];
                    output[(int)InputBound_T.Upper_IBT] = Keyword.m_inputs_selected[iKW][iInput];
                    return output;
                }
            }

            // With a single selected option both bounds are that option.
            output[(int)InputBound_T.Lower_IBT] = Keyword.m_inputs_selected[iKW][0];
            output[(int)InputBound_T.Upper_IBT] = Keyword.m_inputs_selected[iKW][0];
            return output;
        }                    
    }

    // This struct is replicated in the interface
    public struct group
    {
        public string code;
        public string[] text;
    };

    public struct measure
    {
        // in input file, the string following "code" is the key
        public string code;
        public string[] text;
        public string[] description;
        // m_options[input digits][corresponding options]
        // this is temporal holder in order to apply Excel type VLOOKUP method on Group* class
        public string[][] options;
        public int numOptions;
        public int control;
        public int lowcost;
        public string defaultValue;
        public double[] cost;
    };
}
