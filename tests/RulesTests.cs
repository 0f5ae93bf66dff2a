using System.Collections.Generic;
using interfaces;
using retrofit;
using Xunit;

namespace tests
{
    public class RulesTests
    {
        [Fact]
        public void InputIndexAndBoundsFollowTheOfferedOptions()
        {
            List<string> err = new List<string>();

            // Exact option: both bounds on it.
            Assert.Equal(3, Input.createAnIdx("0.72", Keyword.keyword_t.KWT_030201, err));
            Assert.Equal(new[] { 3, 3 }, Input.createLowerUpperIdx("0.72", Keyword.keyword_t.KWT_030201, err));

            // A numeric value between two offered options: the nearest one, and the two around it.
            // Input 5 offers only even indices, so 0.3 lies between index 2 (0.2) and 4 (0.4).
            Assert.Equal(4, Input.createAnIdx("0.35", Keyword.keyword_t.KWT_030401, err));
            Assert.Equal(2, Input.createAnIdx("0.25", Keyword.keyword_t.KWT_030401, err));
            Assert.Equal(new[] { 2, 4 }, Input.createLowerUpperIdx("0.3", Keyword.keyword_t.KWT_030401, err));

            // Outside the offered range: the edge option for both bounds.
            Assert.Equal(0, Input.createAnIdx("0.1", Keyword.keyword_t.KWT_050101, err));
            Assert.Equal(new[] { 7, 7 }, Input.createLowerUpperIdx("0.99", Keyword.keyword_t.KWT_050101, err));
            Assert.Empty(err);

            // A string input must match an offered option exactly.
            Assert.Equal(-1, Input.createAnIdx("3", Keyword.keyword_t.KWT_030101, err));
            Assert.Equal(new[] { 0, 0 }, Input.createLowerUpperIdx("3", Keyword.keyword_t.KWT_030101, err));
            Assert.Single(err);
            Assert.Equal(new[] { 0, 0 }, Input.createLowerUpperIdx("Brick", Keyword.keyword_t.KWT_030101, err));
            Assert.Equal(2, err.Count);
        }

        [Fact]
        public void InputNeedsOneStringPerKeyword()
        {
            List<string> err = new List<string>();
            Input input = new Input();
            input.createInputIdx(new string[15], err);
            Assert.Single(err);
        }

        [Fact]
        public void ExtrapolatedAreasScaleTheReferenceBuilding()
        {
            double[] reference = Building.BEE_Area[(int)interf.BEE_Building_T.MFHighRise_BT];
            double[] areas = new double[13];
            double[] ratios = new double[13];
            areas[0] = 2 * reference[0];
            areas[1] = 500;
            ratios[6] = 0.8;
            ratios[7] = 0;

            Building.extrpolateAreas(interf.BEE_Building_T.MFHighRise_BT, areas, ratios);

            Assert.Equal(500, areas[1]);
            Assert.Equal(2 * reference[3], areas[3], 6);
            Assert.Equal(0.8 * areas[0], areas[6], 6);
            Assert.Equal(0, areas[7]);
            Assert.Equal(reference[8] / reference[0], ratios[8], 6);
            Assert.Equal(areas[12] / areas[0], ratios[12], 6);
        }

        [Fact]
        public void PaybackCoversEachBranch()
        {
            List<string> err = new List<string>();
            double[] eco = { 0.05, 1 };

            // Energy cost rises: no payback.
            Assert.Equal(999999, Algorithm.payBackPeriod(eco, new double[] { 100, 0, 0 }, new double[] { 10, 0, 0 }, err)[2]);
            // Savings do not cover the yearly O&M: it never pays back.
            Assert.Equal(999999, Algorithm.payBackPeriod(eco, new double[] { 100, 0, 20 }, new double[] { -10, 0, 0 }, err)[2]);
            // Up-front cost over net yearly savings.
            double[] result = Algorithm.payBackPeriod(eco, new double[] { 300, 100, 10 }, new double[] { -110, 0, 0 }, err);
            Assert.Equal(4, result[2], 6);
            Assert.Equal(410, result[1], 6);
            // No up-front cost: the O&M share of the savings, up to 1.
            Assert.Equal(0.5, Algorithm.payBackPeriod(eco, new double[] { 0, 0, 5 }, new double[] { -10, 0, 0 }, err)[2], 6);
            Assert.Empty(err);

            // A wrong dimension is reported and the input handed back.
            double[] wrong = { -10, 0 };
            Assert.Same(wrong, Algorithm.payBackPeriod(eco, new double[3], wrong, err));
            Assert.Single(err);
        }
    }
}
