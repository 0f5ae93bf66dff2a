/*
 * Supplies electricity rate labels, a gas rate, table names and operation hours per building type.
 * avgEleRate uses these hours to blend three electricity rates into one average.
 */
namespace interfaces
{
    public static class Energy
    {
        public static string[] BEE_strElectricityRate = { "Peak", "Medium", "Bottom" };

        public static string BEE_EnergyRateTableName = "Electricity";
        public static string BEE_DefaultEnergyCostTableName = "EcmEnergy";

        public static double BEE_gasRate = 84.61538461538461; // $/MBtu
        /// <summary>
        /// One row per building type in the order of the comments, and its three columns pair with
        /// rate[0], rate[1] and rate[2] in avgEleRate.
        /// </summary>
        public static double[][] BEE_operationHours =
        {
            new double[]{5, 7.25 ,0.35000000000000003},    //OfficeLarge
            new double[]{5, 9.899999999999999 ,4.8999999999999995},      //MFHighRise
            new double[]{5, 5.35,0.35000000000000003},     //OfficeSmall
            new double[]{5, 11.4,5.6000000000000005},      //MFLowRise
            new double[] {5, 5 ,0},         //SingleFamilyHouse
            new double[]{5, 12 ,7}          //RetailStore
        };

        /// <summary>
        /// Returns the hours-weighted mean of rate[0..2] for row (int)type, scaled by 1000. For
        /// OfficeSmall hours {5, 5.35, 0.35} and rates {0.1, 0.08, 0.05}, the sum is 0.9455 over
        /// 10.7 hours, which gives about 88.36. rate needs three entries, and type must fall within
        /// the six rows.
        /// </summary>
        public static double avgEleRate(double[] rate, interf.BEE_Building_T type)
        {
            double sum = 0;
            double hrs = 0;
            for (int i = 0; i < 3; i++)
            {
                hrs += BEE_operationHours[(int)type][i];
                sum += rate[i] * BEE_operationHours[(int)type][i];
            }
            return sum / hrs * 1000; //cent/kwh
        }

        public enum BEE_ElectricityRate_T
        {
            Peak_ERT = 0,
            Medium_ERT = 1,
            Bottom_ERT = 2,
            NUM_ERT = 3,
        };
    }
}
