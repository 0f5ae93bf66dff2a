/*
 * Holds one row of the measure-group table, with an id, a code and the group name in two forms,
 * plus the table name, headers and a column-index enum matching DmMeasure's.
 */
namespace retrofit
{
    public class DmMeasureGroup
    {
        public static string MeasureGroupTableName = "measuregroup";
        public static string[] MeasureGroupTableHeaders = { "ID", "Code", "MeasureGroup", "MeasureGroup_CN" };

        public int dm_id;
        public string dm_code;
        public string dm_groupName;
        public string dm_groupNameCN;
        public enum measure_group_t
        {
            ID_MGT = 0,
            Code_MGT,
            MeasureGroup_MGT,
            MeasureGroupCN_MGT,
            NUM_MGT
        }

    }
}
