/*
 * Holds one building's settings as public fields with defaults: a name and owner, total and
 * conditioned floor area, a discount rate and a period, and five options drawn from
 * interfaces.interf enums.
 */
namespace retrofit
{
    class DmBuilding
    {
        public string dm_name = "Building";
        public string dm_owner = "Owner";

        public double dm_floorArea = 3600;
        /// <summary>
        /// The default conditioned area (3040) is below the total area (3600), and nothing here
        /// enforces that relation.
        /// </summary>
        public double dm_floorAreaConditioned = 3040;
        public double dm_discountRate = 0.05;
        public int dm_period = 20;

        public interfaces.interf.BEE_DataLevel_T dm_dataLevel = interfaces.interf.BEE_DataLevel_T.Level1_DL;
        public interfaces.interf.BEE_PrototypeShape_T dm_shape = interfaces.interf.BEE_PrototypeShape_T.Wing;
        public interfaces.interf.BEE_ClimateZone_T dm_climateZone = interfaces.interf.BEE_ClimateZone_T.Pittsburgh;
        public interfaces.interf.BEE_EconomicLevel_T dm_economicLevel = interfaces.interf.BEE_EconomicLevel_T.Measures_ECL;
        public interfaces.interf.BEE_OutputLevel_T dm_outputLevel = interfaces.interf.BEE_OutputLevel_T.RetrofitMeasures_OL;
    }
}
