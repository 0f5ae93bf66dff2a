using System;
using interfaces;
using retrofit;
using Xunit;

// Run keeps its state in static fields, so no two tests may use it at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// A caller's input for the shipped sample database.
    /// </summary>
    public static class Sample
    {
        public static string Folder = AppContext.BaseDirectory + "data/";

        public static string[] Options(int building_type, int use_metered = 0)
        {
            string[] options = new string[8];
            for (int i = 0; i < 8; i++)
                options[i] = interf.BEE_strAnalysisOptions[i][0];
            options[0] = interf.BEE_strAnalysisOptions[0][building_type];
            options[1] = "SanFrancisco";
            options[7] = interf.BEE_strAnalysisOptions[7][use_metered];
            return options;
        }

        /// <summary>
        /// Total and top floor area, plug and lighting ratio, wall U, roof U, infiltration,
        /// refrigeration flag, then wall area, window area, window U, operation factor and the
        /// two values read for the second building type.
        /// </summary>
        public static double[] BuildingInput(int building_type)
        {
            double[] reference = Building.BEE_Area[building_type];
            return new double[] { reference[0], reference[1], 1, 1.5, 1.095, 0.72, 0,
                reference[8], reference[9], 3, 1, 4, 1 };
        }

        public static string[] Initialize(int building_type, int use_metered = 0)
        {
            string[] err = new string[0];
            Run.initializeProgram(new[] { Folder }, BuildingInput(building_type), Options(building_type, use_metered), ref err);
            return err;
        }

        /// <summary>
        /// The default of every measure, in Keyword.m_input_code order.
        /// </summary>
        public static string[] Originals()
        {
            string[] err = new string[0];
            string[] inputs = new string[Keyword.m_input_code.Length];
            for (int i = 0; i < inputs.Length; i++)
                inputs[i] = Run.getOneMeasure(Keyword.m_input_code[i], ref err).defaultValue;
            return inputs;
        }

        public static string[][] Stages(params string[] code_value)
        {
            string[] retrofit = Originals();
            for (int i = 0; i < code_value.Length; i += 2)
                retrofit[Array.IndexOf(Keyword.m_input_code, code_value[i])] = code_value[i + 1];
            return new[] { Originals(), retrofit };
        }

        public static double[][] Costs(int rows = 90)
        {
            double[][] costs = new double[rows][];
            for (int i = 0; i < rows; i++)
                costs[i] = new double[] { 1000, 100, 10 };
            return costs;
        }
    }
}
