/*
 * Exercises Run's analysis entry points on the sample database with two stages of measure inputs:
 * stage 0 keeps every default and stage 1 changes a few codes. Every changed measure costs 1000
 * and 100 up front and 10 a year, taken from Sample.Costs. Each test initializes Run first and
 * Dispose terminates it, and tests that switch building type or metering terminate and initialize
 * again in between. The expected totals are worked from those costs, the 0.05 rate and the 20 year
 * period.
 */
using System;
using System.Linq;
using retrofit;
using Xunit;

namespace tests
{
    public class RunTests : IDisposable
    {
        /// <summary>
        /// Rate and years, in the order calculateDiscountSum takes them in the assertions below.
        /// </summary>
        private static readonly double[] economic = { 0.05, 20 };
        /// <summary>
        /// Metered electric and gas energy, compared with energy_tot[0][0] when the ActualEnergy
        /// option is Metered.
        /// </summary>
        private static readonly double[] metered = { 1500, 5000 };

        public void Dispose()
        {
            Run.terminateProgram();
        }

        /// <summary>
        /// Wall insulation 030102 goes to option 2 and boiler efficiency 050101 to 0.9; the metered
        /// test reads the returned flag as whether the model lies near the metered energy.
        /// </summary>
        private static bool RunRetrofit(int building_type, ref double[][][] energy_tot, ref double[] economic_out, ref string[] err)
        {
            double[][][] energy_cat = new double[2][][];
            return Run.run(economic, metered, Sample.BuildingInput(building_type),
                Sample.Stages("030102", "2", "050101", "0.9"), new double[6], Sample.Costs(),
                ref energy_cat, ref energy_tot, ref economic_out, ref err);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void RunSavesEnergyWithWallInsulationAndABetterBoiler(int building_type)
        {
            Sample.Initialize(building_type);
            string[] err = new string[0];
            double[][][] energy_tot = new double[2][][];
            double[] economic_out = new double[3];

            RunRetrofit(building_type, ref energy_tot, ref economic_out, ref err);

            Assert.Empty(err);
            for (int form = 0; form < 2; form++)
            {
                // Row 0 of energy_tot[0] is the original, row 1 the retrofit and row 2 their
                // difference, for both electric and gas.
                Assert.True(energy_tot[0][1][form] < energy_tot[0][0][form]);
                Assert.Equal(energy_tot[0][1][form] - energy_tot[0][0][form], energy_tot[0][2][form], 6);
            }
            Assert.True(economic_out[0] < 0);
            // Two changed measures at 1000 plus 100 up front give 2200, and their 10 a year each
            // gives 20, discounted over 20 years at 0.05.
            Assert.Equal(2 * 1100 + Algorithm.calculateDiscountSum(2 * 10, 0.05, 20), economic_out[1], 6);
            Assert.InRange(economic_out[2], 0, 100);
        }

        [Fact]
        public void RunScalesTheOriginalToMeteredEnergy()
        {
            // Building type 1 with the Metered option, so the original row is scaled to the
            // metered values while the retrofit still saves gas.
            Sample.Initialize(1, 1);
            string[] err = new string[0];
            double[][][] energy_tot = new double[2][][];
            double[] economic_out = new double[3];

            bool valid = RunRetrofit(1, ref energy_tot, ref economic_out, ref err);

            Assert.True(valid);
            Assert.Equal(metered[0], energy_tot[0][0][0], 6);
            Assert.Equal(metered[1], energy_tot[0][0][1], 6);
            Assert.True(energy_tot[0][1][1] < metered[1]);

            // A model more than 30 percent away from the metered energy is flagged.
            Run.terminateProgram();
            Sample.Initialize(2, 1);
            // For building type 2 the test expects the model to fall outside that range, so run
            // returns false, yet the original row is still set to the metered energy.
            Assert.False(RunRetrofit(2, ref energy_tot, ref economic_out, ref err));
            Assert.Equal(metered[0], energy_tot[0][0][0], 6);
        }

        [Fact]
        public void RunKeepsDefaultsForWallAndWindowAreasOfZero()
        {
            Sample.Initialize(0);
            string[] err = new string[0];
            double[][][] given = new double[2][][], energy_tot = new double[2][][];
            double[] economic_out = new double[3];
            double[] building = Sample.BuildingInput(0);
            Run.run(economic, metered, building, Sample.Stages(), new double[6], Sample.Costs(),
                ref given, ref energy_tot, ref economic_out, ref err);

            // Zero wall and window areas mean no manual input.
            Run.terminateProgram();
            // Indices 7 and 8 are wall and window area; the first run passed the reference values,
            // so both runs should agree.
            building[7] = building[8] = 0;
            Run.initializeProgram(new[] { Sample.Folder }, building, Sample.Options(0), ref err);
            double[][][] none = new double[2][][];
            Run.run(economic, metered, building, Sample.Stages(), new double[6], Sample.Costs(),
                ref none, ref energy_tot, ref economic_out, ref err);

            // Category 6 of the original electric results must be positive and equal across the
            // two runs, as must category 8.
            Assert.True(none[0][0][6] > 0);
            Assert.Equal(given[0][0][6], none[0][0][6], 6);
            Assert.Equal(given[0][0][8], none[0][0][8], 6);
        }

        [Fact]
        public void SingleEcmFillsARowForEachChangedMeasure()
        {
            Sample.Initialize(0);
            string[] err = new string[0];
            double[][] economic_out = new double[90][];

            Run.runSingleEcm(economic, metered, Sample.BuildingInput(0),
                Sample.Stages("030102", "2", "040101", "2"), new double[6], Sample.Costs(), ref economic_out, ref err);

            Assert.Empty(err);
            // Only the two changed measures get a row; the test expects them at positions 1 and 18
            // of Keyword.m_input_code, with every other row left null.
            Assert.Equal(new[] { 1, 18 }, Enumerable.Range(0, 90).Where(i => economic_out[i] != null));
            Assert.All(new[] { economic_out[1], economic_out[18] }, row =>
            {
                Assert.True(row[0] < 0);
                Assert.InRange(row[2], 0, 100);
            });
        }

        [Fact]
        public void DefaultEnergyGivesOneResultPerOption()
        {
            Sample.Initialize(0);
            string[] err = new string[0];
            string[] index_out = null;
            double[] energy_out = null;
            double[][] economic_out = null;

            Run.getEcmDefaultEnergy(economic, Sample.BuildingInput(0), new[] { Sample.Originals(), Sample.Originals() },
                new double[6], "050101", ref index_out, ref energy_out, ref economic_out, ref err);
            // Boiler efficiency offers eight options, the first being 0.6, and energy falls with
            // each higher efficiency.
            Assert.Equal(8, energy_out.Length);
            Assert.Equal("0.6", index_out[0]);
            for (int i = 1; i < energy_out.Length; i++)
                Assert.True(energy_out[i] < energy_out[i - 1]);

            Run.getEcmDefaultEnergy(economic, Sample.BuildingInput(0), new[] { Sample.Originals(), Sample.Originals() },
                new double[6], "040101", ref index_out, ref energy_out, ref economic_out, ref err);
            Assert.Equal(new[] { "0", "1", "2" }, index_out);
            // The test expects no cost for the first option, and a higher cost in both columns for
            // option 2 than for option 1.
            Assert.Equal(new double[2], economic_out[0]);
            Assert.True(economic_out[2][0] > economic_out[1][0]);
            Assert.True(economic_out[2][1] > economic_out[1][1]);
            Assert.Empty(err);

            Run.getEcmDefaultEnergy(economic, Sample.BuildingInput(0), new[] { Sample.Originals(), Sample.Originals() },
                new double[6], "999999", ref index_out, ref energy_out, ref economic_out, ref err);
            Assert.Single(err);
        }

        [Fact]
        public void DefaultCostIsScaledByTheAppliedArea()
        {
            Sample.Initialize(0);
            // In the expected costs below, 46320 is the OfficeLarge total floor area in
            // Building.BEE_Area and 11500 its wall area.
            string[] err = new string[0];

            // Continuous: (initial + material x value) per m2 of conditioned area, labour at the labour rate.
            AssertCost(new[] { (5 + 20 * 0.9) * 46320, 0.2 * 20 * 46320, 0 },
                Run.getDefaultCost("050101", new[] { "0.7", "0.9" }, ref err));
            // Replacement: the retrofit option's full material cost, over the lighting area.
            AssertCost(new[] { (2 + 20) * 46320d, 0.1 * 20 * 46320, 0 },
                Run.getDefaultCost("040101", new[] { "0", "2" }, ref err));
            // Addition: only the difference from the existing option, over the wall area.
            AssertCost(new[] { (5 + 35 - 20) * 11500d, 0.3 * 20 * 11500, 0 },
                Run.getDefaultCost("030102", new[] { "1", "2" }, ref err));
            // Unchanged measure.
            Assert.Equal(new double[3], Run.getDefaultCost("040101", new[] { "1", "1" }, ref err));
            Assert.Empty(err);

            // A stage pair needs both the existing and the retrofit value, so a single value is
            // reported.
            Run.getDefaultCost("040101", new[] { "1" }, ref err);
            Assert.Single(err);
            Run.getDefaultCost("999999", new[] { "0", "1" }, ref err);
            Assert.Single(err);
        }

        private static void AssertCost(double[] expected, double[] actual)
        {
            for (int i = 0; i < 3; i++)
                Assert.Equal(expected[i], actual[i], 6);
        }

        [Fact]
        public void EconomicTotalsTheCostOfChangedMeasures()
        {
            Sample.Initialize(0);
            string[] err = new string[0];
            string[][] stages = Sample.Stages("030102", "2", "040101", "2");

            double[] result = Run.runEconomic(stages, economic, Sample.Costs(), new double[] { -1000, 0, 0 }, ref err);
            Assert.Equal(2 * 1100 + Algorithm.calculateDiscountSum(20, 0.05, 20), result[1], 6);
            // Payback is the 2200 up front over the 1000 saved less the 20 yearly O&M: 2200 / 980,
            // about 2.245 years.
            Assert.Equal(2200 / (1000d - 20), result[2], 6);
            Assert.Empty(err);

            // No discounting: the yearly O&M over the 20 years.
            result = Run.runEconomic(stages, new double[] { 0, 20 }, Sample.Costs(), new double[] { -1000, 0, 0 }, ref err);
            Assert.Equal(2 * 1100 + 20 * 20, result[1], 6);

            // Costs(89) has one row fewer than the 90 measures, which is reported once.
            Run.runEconomic(stages, economic, Sample.Costs(89), new double[] { -1000, 0, 0 }, ref err);
            Assert.Single(err);
        }

        [Fact]
        public void UncertaintyIsTheRelativeDifferenceFromMeasured()
        {
            // (100 - 90) / 100 gives 0.1, and the equal second values add nothing.
            Assert.Equal(0.1, Run.runUncertainty(new double[] { 100, 36 }, new double[] { 90, 36 }), 6);
        }
    }
}
