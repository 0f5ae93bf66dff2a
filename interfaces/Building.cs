using System.Collections.Generic;
using System.Linq;

namespace interfaces
{
    public static class Building
    {
        /// <summary>
        /// Names sit at the ordinal of each BEE_BuildingFloorArea_T member; a measure's applied
        /// area holds one of them.
        /// </summary>
        public static List<string> BEE_strBuildingFloorArea = new List<string>(new string[] { "Total", "TopFloor", "FirstFloor", "Conditioned", "Facade", "Site", "Lighting", "Refrigeration", "Wall", "Window", "Roof", "Envelope", "Skylight" });

        /// <summary>
        /// Areas in m2 of the reference building of each type, one row per BEE_Building_T member
        /// and one column per BEE_BuildingFloorArea_T member.
        /// </summary>
        public static double[][] BEE_Area = {
            new double[] { 46320, 3860, 3860, 46320, 17500, 15000, 46320, 100, 11500, 6000, 3860, 21360, 50 },  //OfficeLarge
            new double[] { 7840, 784, 784, 7840, 4000, 3000, 7840, 50, 2800, 1200, 784, 4784, 20 },             //MFHighRise
            new double[] { 511, 511, 511, 511, 280, 1500, 511, 20, 220, 60, 511, 791, 10 },                      //OfficeSmall
            new double[] { 3135, 784, 784, 3135, 1500, 3000, 3135, 30, 1100, 400, 784, 2284, 10 },              //MFLowRise
            new double[] { 223, 112, 112, 223, 230, 600, 223, 5, 180, 50, 112, 342, 2 },                         //SingleFamilyHouse
            new double[] { 2294, 2294, 2294, 2294, 900, 6000, 2294, 80, 740, 160, 2294, 3194, 40 },             //RetailStore
        };

        /// <summary>
        /// Each reference area as a fraction of the total floor area of its building type.
        /// </summary>
        public static double[][] BEE_AreaRatio = BEE_Area.Select(row => row.Select(area => area / row[0]).ToArray()).ToArray();

        /// <summary>
        /// Per building type the reference exterior wall area, window area, window U factor and
        /// operation factor.
        /// </summary>
        public static double[][] BEE_BuildingInformation = {
            new double[] { 11500, 6000, 3, 1 },     //OfficeLarge
            new double[] { 2800, 1200, 3, 1 },      //MFHighRise
            new double[] { 220, 60, 3, 1 },         //OfficeSmall
            new double[] { 1100, 400, 3, 1 },       //MFLowRise
            new double[] { 180, 50, 3, 1 },         //SingleFamilyHouse
            new double[] { 740, 160, 3, 1 },        //RetailStore
        };

        /// <summary>
        /// Keeps the given total and top floor areas (0 and 1) and scales every other area of the
        /// reference building by the ratio of total floor areas. Lighting is the total times the
        /// plug and lighting ratio ratios[6]; refrigeration is kept only when the flag ratios[7]
        /// is 1. ratios[8] to ratios[12] become each area's fraction of the total.
        /// </summary>
        public static double[] extrpolateAreas(interf.BEE_Building_T type, double[] areas, double[] ratios)
        {
            double[] reference = BEE_Area[(int)type];
            double scale = areas[0] / reference[0];

            for (int i = 2; i < areas.Length; i++)
                areas[i] = reference[i] * scale;

            areas[(int)BEE_BuildingFloorArea_T.Lighting_BFAT] = areas[0] * ratios[6];
            areas[(int)BEE_BuildingFloorArea_T.Refrigeration_BFAT] *= ratios[7];

            for (int i = (int)BEE_BuildingFloorArea_T.Wall_BFAT; i < areas.Length; i++)
                ratios[i] = areas[i] / areas[0];

            return areas;
        }

        public enum BEE_BuildingFloorArea_T
        {
            Total_BFAT,
            TopFloor_BFAT,
            FirstFloor_BFAT,
            Conditioned_BFAT,
            Facade_BFAT,
            Site_BFAT,
            Lighting_BFAT,
            Refrigeration_BFAT,
            Wall_BFAT,
            Window_BFAT,
            Roof_BFAT,
            Envelope_BFAT,
            Skylight_BFAT,
            NUM_BFAT,
        };
    }
}
