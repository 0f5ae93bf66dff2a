
/*
 * Holds fixed lookup tables and enumerations for costing measures. It has string labels whose
 * order follows the matching enums, a labor rate, a table of cost work types per measure and a
 * floor area type per measure. Every member is static and there are no methods, so the tables are
 * read by index, usually by casting an enum value to int. The NUM_ member that closes each enum
 * equals its count of real values, so it can size arrays or bound loops.
 */
namespace interfaces
{
    public static class Cost
    {
        /// <summary>
        /// Labels in BEE_EcmCostWork_T order, so
        /// BEE_EcmCostWork[(int)BEE_EcmCostWork_T.Addition_ECMCT] is "Addition".
        /// </summary>
        public static string[] BEE_EcmCostWork = { "Replacement", "Addition" };
        /// <summary>
        /// Labels in BEE_EcmCostCat_T order: index 0 is Material_ECCT, 1 is Labor_ECCT and 2 is
        /// OM_ECCT.
        /// </summary>
        public static string[] BEE_EcmCostCat = { "MaterialCost", "LaborHour", "OMCost" };
        public static double BEE_laborRate = 20;
        /// <summary>
        /// One row of two work types per measure, in the order the trailing comments name, and the
        /// last two rows carry no name. A literal 0 converts implicitly to the enum's first member,
        /// so each 0 here means Replacement_ECMCT. Only three rows use Addition_ECMCT:
        /// ExtWallInnInsul, ExtWallExtInsul and RoofAttic.
        /// </summary>
        public static BEE_EcmCostWork_T[][] BEE_EcmCostType = { 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //ExtWall 
            new BEE_EcmCostWork_T[2] { BEE_EcmCostWork_T.Addition_ECMCT, 0 }, //ExtWallInnInsul 
            new BEE_EcmCostWork_T[2] { BEE_EcmCostWork_T.Addition_ECMCT, BEE_EcmCostWork_T.Addition_ECMCT }, //ExtWallExtInsul 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //Roof 
            new BEE_EcmCostWork_T[2] { BEE_EcmCostWork_T.Addition_ECMCT, 0 }, //RoofAttic 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //Window 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //WindowSkyLight 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //WindowFilm 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //WindowInnLayer 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //BaseMediumInputLoad 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //BaseMediumInputEq 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //BaseMediumSysVSPI 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //BaseMediumSysVSPO 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //BaseMediumOtherMeasure 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //EnvRetrofit 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //InternalLoadRetrofit 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //HVACRetrofit 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //LightingRetrofit 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //OtherEquipRetrofit 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //ExtLightRetrofit 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //CRES_Retrofit 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //AddCSTModule 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //AddPVSystem 
            new BEE_EcmCostWork_T[2] { 0, 0 }, //AddWind 
            new BEE_EcmCostWork_T[2] { 0, 0 },
            new BEE_EcmCostWork_T[2] { 0, 0 },
        };
        /// <summary>
        /// Holds sixteen entries, one per measure from ExtWall through InternalLoadRetrofit in
        /// BEE_EcmCostType order, so valid indexes run from 0 to 15.
        /// </summary>
        public static Building.BEE_BuildingFloorArea_T[] BEE_EcmCostAreaType = {
            Building.BEE_BuildingFloorArea_T.Wall_BFAT,          //ExtWall
            Building.BEE_BuildingFloorArea_T.Wall_BFAT,          //ExtWallInnInsul
            Building.BEE_BuildingFloorArea_T.Envelope_BFAT,          //ExtWallExtInsul
            Building.BEE_BuildingFloorArea_T.Roof_BFAT,          //Roof
            Building.BEE_BuildingFloorArea_T.Roof_BFAT,          //RoofAttic
            Building.BEE_BuildingFloorArea_T.Window_BFAT,         //Window
            Building.BEE_BuildingFloorArea_T.Window_BFAT,         //WindowSkyLight
            Building.BEE_BuildingFloorArea_T.Window_BFAT,         //WindowFilm
            Building.BEE_BuildingFloorArea_T.Window_BFAT,         //WindowInnLayer
            Building.BEE_BuildingFloorArea_T.Total_BFAT,          //BaseMediumInputLoad
            Building.BEE_BuildingFloorArea_T.Total_BFAT,          //BasemediumInputEq
            Building.BEE_BuildingFloorArea_T.Total_BFAT,          //BaseMediumSysVSPI
            Building.BEE_BuildingFloorArea_T.Facade_BFAT,         //BaseMediumSysVSPO
            Building.BEE_BuildingFloorArea_T.Conditioned_BFAT,    //BaseMediumOtherMeasure
            Building.BEE_BuildingFloorArea_T.Conditioned_BFAT,    //EnvRetrofit
            Building.BEE_BuildingFloorArea_T.Conditioned_BFAT,    //InternalLoadRetrofit
        };

        /// <summary>
        /// Replacement_ECMCT is the zero value that the 0 literals in BEE_EcmCostType produce, and
        /// NUM_ECMCWT is 2.
        /// </summary>
        public enum BEE_EcmCostWork_T
        {
            Replacement_ECMCT,
            Addition_ECMCT,
            NUM_ECMCWT,
        };

        public enum BEE_EcmCostCat_T
        {
            Material_ECCT,
            Labor_ECCT,
            OM_ECCT,
            NUM_ECMCCT,
        };

        public enum BEE_EcmCostStage_T
        {
            Original_ECMCST,
            Retrofit_ECMCST,
            NUM_ECMCST,
        };

        public enum BEE_Economic_T
        {
            EnergySaving_ET,
            EcmCost_ET,
            NUM_ET,
        };

        /// <summary>
        /// NUM_ERT is 3 and can size an array that holds the energy saving, total cost and payback
        /// results.
        /// </summary>
        public enum BEE_EconomyResult_T
        {
            EnergySaving_ERT,
            TotalCost_ERT,
            PayBackPeriod_ERT,
            NUM_ERT,
        };
    };
}
