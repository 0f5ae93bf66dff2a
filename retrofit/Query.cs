/*
 * Reads energy, cost, rate and retrofit measure data from a database file through OLE DB and
 * copies the values into arrays, lists and dictionaries that the caller supplies. The constructor
 * or setConnWords builds the connection string, and connect must run before any query, because
 * every query uses the command object that connect creates. The connection and command are static,
 * so all Query instances share one open connection, while each instance keeps its own connection
 * string. Each queryTable overload builds a WHERE condition and passes it to queryRun, and each
 * lookup that finds no row adds an error message to err_msgs.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace retrofit
{
    public class Query
    {
        /// <summary>
        /// Field initializers run before this body, so m_path is still empty here and the data
        /// source is the bare file name data.mdb.
        /// </summary>
        public Query()
        {
            m_connWords = m_oledb + m_path + m_fileName + m_passwords;
        }
        /// <summary>
        /// No separator is inserted between path and file name, so the path must end with one:
        /// "db/" gives a data source of db/data.mdb. An open connection keeps the old string until
        /// connect runs again.
        /// </summary>
        public void setConnWords(string path)
        {
            m_path = path;
            m_connWords = m_oledb + m_path + m_fileName + m_passwords;
        }

        /// <summary>
        /// Because the connection is static, calling connect on any instance replaces the
        /// connection that every other instance uses.
        /// </summary>
        public void connect()
        {
            // close a connection left open, then create the connection and open it.
            if (m_connection != null)
                m_connection.Close();
            m_connection = new OleDbConnection(m_connWords);
            m_connection.Open();

            // create the command object and store the connection in it.
            m_command = m_connection.CreateCommand();
        }

        /// <summary>
        /// connect must have run first, since this closes the shared static connection without a
        /// null check.
        /// </summary>
        public void disconnect()
        {
            m_connection.Close();   // close the connection
        }
        /// <summary>
        /// queryRun writes one value per energy category column into out1.m_energy, so that array
        /// needs room for every category. m_ID receives the ID of the matching row.
        /// </summary>
        public void queryTable(interfaces.Keyword.table_t table, string building_type, int[] kw_idx, Output out1, List<string> err_msgs)
        {
            string table_name = interfaces.Keyword.m_table[(int)table];
            string condition = prepareKeywordString(table, building_type, kw_idx, err_msgs);

            queryRun(interfaces.Keyword.m_energy_cat, table_name, condition, out1.m_energy, ref out1.m_ID, err_msgs);
        }
        /// <summary>
        /// The new Output's m_energy array must already have room for every energy category column.
        /// If no row matches, its values stay as the Output constructor left them.
        /// </summary>
        public Output queryTable(interfaces.Keyword.table_t table, string building_type, int[] kw_idx, List<string> err_msgs)
        {
            Output out1 = new Output();
            string table_name = interfaces.Keyword.m_table[(int)table];
            string condition = prepareKeywordString(table, building_type, kw_idx, err_msgs);

            queryRun(interfaces.Keyword.m_energy_cat, table_name, condition, out1.m_energy, ref out1.m_ID, err_msgs);

            return out1;
        }
        /// <summary>
        /// The Keyword value joins the keyword name and the instance number: instance 3 of a
        /// keyword named X gives Keyword = 'X_3'. queryRun writes one value per header into this
        /// two-element array, and it stays at zeros when no row matches.
        /// </summary>
        public double[] queryTable(interfaces.Keyword.keyword_t kw, int instance, List<string> err_msgs)
        {
            string table_name = interfaces.Energy.BEE_DefaultEnergyCostTableName;
            string condition = "Keyword = '" + interfaces.Keyword.m_keyword[(int)kw] + "_" + instance + "'";
            double[] out1 = new double[2];
            int id = 0;

            queryRun(interfaces.Keyword.m_energy, table_name, condition, out1, ref id, err_msgs);

            return out1;
        }
        /// <summary>
        /// The filter column is named by the country-type analysis option, and it is compared with
        /// the climate zone's integer value. A zone whose value is 2 gives "&lt;column&gt; = 2".
        /// </summary>
        public void queryTable(interfaces.interf.BEE_ClimateZone_T climate, double[] rate, List<string> err_msgs)
        {
            string country_type = interfaces.interf.BEE_strAnalysisOptionType[(int)interfaces.interf.BEE_AnalysisOptionType_T.BEE_AO_Country_Type];
            string condition = country_type + " = " + ((int)climate).ToString();
            string table_name = interfaces.Energy.BEE_EnergyRateTableName;
            int id = 0;

            queryRun(interfaces.Energy.BEE_strElectricityRate, table_name, condition, rate, ref id, err_msgs);
        }
        /// <summary>
        /// Reads the column named by the keyword from the row with ID = instance in each of the two
        /// ECM cost tables. cost must hold at least two values: the first table fills cost[0] and
        /// the second fills cost[1].
        /// </summary>
        public void queryTable(interfaces.Keyword.keyword_t kw, int instance, double[] cost, List<string> err_msgs)
        {
            string condition = "ID = " + instance;
            string[] header = { interfaces.Keyword.m_keyword[(int)kw] };
            double[] out1 = new double[1];
            int id = 0;

            queryRun(header, interfaces.Cost.BEE_EcmCostCat[0] , condition, out1, ref id, err_msgs);
            cost[0] = out1[0];

            // out1 is reused across both lookups, so it is cleared first: with no row cost[1] is 0.
            out1[0] = 0;
            queryRun(header, interfaces.Cost.BEE_EcmCostCat[1] , condition, out1, ref id, err_msgs);
            cost[1] = out1[0];
        }

        public void queryMeasures(interfaces.interf.BEE_MeasureTable_T table_type,
            interfaces.interf.BEE_Building_T building_type, 
            List<DmMeasure> measure_list, 
            Dictionary<string,int> dictionary_list,
            List<string> err_msgs)
        {
            // The table name is the base measure name, an underscore, and the suffix chosen by
            // table_type. Every row is read, because no WHERE clause is added.
            string sTableName = DmMeasure.MeasureTableName + "_" + DmMeasure.MeasureTableType[(int)table_type];
            string str = DmMeasure.MeasureTableHeaders[0];
            for (int i = 1; i < DmMeasure.MeasureTableHeaders.Length; i++)
            {
                str = str + ", " + DmMeasure.MeasureTableHeaders[i];
            }

            m_command.CommandText = "SELECT " + str + " From " + sTableName;
            using OleDbDataReader Reader = m_command.ExecuteReader();
            bool b_found = false;
            while (Reader.Read())
            { 
                DmMeasure one_measure = new DmMeasure();
                string temp = "";
                one_measure.dm_id = System.Convert.ToInt32(Reader[DmMeasure.MeasureTableHeaders[0]]);
                one_measure.dm_code = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[1]]);
                one_measure.dm_text = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[2]]);
                temp = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[3]]);
                // An empty or null column leaves the list at whatever DmMeasure gives it. Split
                // does not trim, so "a, b" yields "a" and " b".
                if (temp != "")
                {
                    one_measure.dm_buildingType = new List<string>(temp.Split(','));
                }
                one_measure.dm_measureType = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[4]]);
                one_measure.dm_optionType = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[5]]);
                temp = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[6]]);
                if (temp != "")
                {
                    one_measure.dm_influEnergy = new List<string>(temp.Split(','));
                }
                one_measure.dm_resultTable = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[7]]);
                temp = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[11]]);
                if (temp != "")
                {
                    one_measure.dm_options = new List<string>(temp.Split(','));
                }
                temp = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[12]]);
                if (temp != "")
                {
                    one_measure.dm_effects = new List<string>(temp.Split(','));
                }
                // Convert.ToInt32 throws InvalidCastException on a null database value, so the ID,
                // control and low-cost columns must be filled in every row.
                one_measure.dm_control = System.Convert.ToInt32(Reader[DmMeasure.MeasureTableHeaders[10]]);
                one_measure.dm_lowCost = System.Convert.ToInt32(Reader[DmMeasure.MeasureTableHeaders[9]]);
                one_measure.dm_costType = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[13]]);
                one_measure.dm_appliedArea = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[14]]);
                one_measure.dm_initiCost = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[15]]);
                temp = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[16]]);
                if (temp != "")
                {
                    one_measure.dm_materialCost = new List<string>(temp.Split(','));
                }
                one_measure.dm_laborHour = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[17]]);
                one_measure.dm_omCost = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[18]]);
                one_measure.dm_description = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[19]]);
                one_measure.dm_descriptionCN = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[20]]);
                one_measure.dm_textCN = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[21]]);
                temp = System.Convert.ToString(Reader[DmMeasure.MeasureTableHeaders[22]]);
                if (temp != "")
                {
                    one_measure.dm_optionsCN = new List<string>(temp.Split(','));
                }

                b_found = true;
                measure_list.Add(one_measure);
                // Add throws ArgumentException on a duplicate code. When that happens, the reader
                // is disposed and the measure has already been added to the list. The stored
                // value dm_id - 1 equals the measure's position in measure_list only when the list
                // starts empty and IDs run 1, 2, 3 in read order.
                dictionary_list.Add(one_measure.dm_code, one_measure.dm_id - 1);
            }

            // This is reached only when the table has no rows at all.
            if (!b_found)
            {
                err_msgs.Add("Error: Can not find information input(s) in database." + sTableName + "!");
            }

            Reader.Close();
        }

        /// <summary>
        /// Loads every measure group row into group_list and maps each group code to dm_id - 1. A
        /// repeated code makes Add throw after the group is already in the list.
        /// </summary>
        public void queryMeasureGroups(interfaces.interf.BEE_Building_T building_type, List<DmMeasureGroup> group_list,
            Dictionary<string, int> groupdictionary_list, List<string> err_msgs)
        {
            string sTableName = DmMeasure.MeasureGroupTableName;
            string str = DmMeasure.MeasureGroupTableHeaders[0];
            for (int i = 1; i < DmMeasure.MeasureGroupTableHeaders.Length; i++)
            {
                str = str + ", " + DmMeasure.MeasureGroupTableHeaders[i];
            }

            m_command.CommandText = "SELECT " + str + " From " + sTableName;
            using OleDbDataReader Reader = m_command.ExecuteReader();
            bool b_found = false;
            while (Reader.Read())
            {
                DmMeasureGroup one_measure_group = new DmMeasureGroup();
                // Values are read through DmMeasureGroup's header array, so each of those column
                // names must be among the columns selected above.
                one_measure_group.dm_id = System.Convert.ToInt32(Reader[DmMeasureGroup.MeasureGroupTableHeaders[0]]);
                one_measure_group.dm_code = System.Convert.ToString(Reader[DmMeasureGroup.MeasureGroupTableHeaders[1]]);
                one_measure_group.dm_groupName = System.Convert.ToString(Reader[DmMeasureGroup.MeasureGroupTableHeaders[2]]);
                one_measure_group.dm_groupNameCN = System.Convert.ToString(Reader[DmMeasureGroup.MeasureGroupTableHeaders[3]]);
                group_list.Add(one_measure_group);
                groupdictionary_list.Add(one_measure_group.dm_code, one_measure_group.dm_id - 1);
                b_found = true;
            }

            if (!b_found)
            {
                err_msgs.Add("Error: Can not find information input(s) in database." + sTableName + "!");
            }

            Reader.Close();
        }

        /// <summary>
        /// ID is always selected first, and the header columns follow it in order. out1 receives
        /// one value per header, so it must have at least headers.Length slots.
        /// </summary>
        private void queryRun(string[] headers, string table_name, string condition, double[] out1, ref int id, List<string> err_msgs)
        {
            string str = "ID, " + headers[0];
            for (int i = 1; i < headers.Length; ++i)
            {
                str = str + ", " + headers[i];
            }

            m_command.CommandText = "SELECT " + str +
                            " From " + table_name + " Where " + condition;
            using OleDbDataReader Reader = m_command.ExecuteReader();
            bool b_found = false;
            // When several rows match, each one overwrites out1 and id, so the last row read wins.
            // When none match, both keep their previous values.
            while (Reader.Read())
            {
                id = System.Convert.ToInt32(Reader["ID"]);
                for (int i = 0; i < headers.Length; ++i)
                {
                    out1[i] = System.Convert.ToDouble(Reader[headers[i]]);
                }
                b_found = true;
            }

            if (!b_found)
            {
                err_msgs.Add("Error: Can not find information input(s) in database." + table_name + "!");
            }

            Reader.Close();
        }
        private void queryRun(List<string> headers, string table_name, string condition, double[] out1, ref int id, List<string> err_msgs)
        {
            queryRun(headers.ToArray(), table_name, condition, out1, ref id, err_msgs);
        }
        /// <summary>
        /// Builds the WHERE clause that picks a building type's row in a keyword table. Which extra
        /// terms follow depends on the table kind.
        /// </summary>
        private string prepareKeywordString(interfaces.Keyword.table_t table, string building_type, int[] kw_idx, List<string> err_msgs)
        {
            // Embedded double quotes are doubled so the value stays one quoted literal: a"b
            // becomes "a""b". A null building type becomes an empty literal.
            string condition = "BuildingType = \"" + (building_type ?? "").Replace("\"", "\"\"") + "\"";
            if (table == interfaces.Keyword.table_t.Baseline_TT)//refrigerator
            {
                // The refrigeration flag comes from position 0 of kw_idx, whatever keyword belongs
                // there.
                condition = condition + " and HasRefrigeration = " + kw_idx[0];
            }
            else if (table == interfaces.Keyword.table_t.IntLight_TT ||
                table == interfaces.Keyword.table_t.IntEquipment_TT ||
                table == interfaces.Keyword.table_t.ExtLighting_TT ||
                table == interfaces.Keyword.table_t.Refrigeration_TT)
            {
                // These four tables are filtered only on their first measure column being 0, and
                // kw_idx is not consulted.
                condition = condition + " and M" + interfaces.Keyword.m_table_measure_str[(int)table][0] + " = 0";
            }
            else
            {
                // kw_idx is indexed by keyword enum value, not by the measure's position in the
                // table. If a table's measures have keyword values 2 and 5, the condition ends
                // with "and M<name 2> = kw_idx[2] and M<name 5> = kw_idx[5]".
                int kw = (int)interfaces.Keyword.m_table_measure[(int)table][0];
                condition = condition + " and M" + interfaces.Keyword.m_keyword[kw] + " = " + kw_idx[kw];
                for (int i = 1; i < interfaces.Keyword.m_table_measure[(int)table].Length; i++)
                {
                    kw = (int)interfaces.Keyword.m_table_measure[(int)table][i];
                    condition = condition + " and M" + interfaces.Keyword.m_keyword[kw] + " = " + kw_idx[kw];
                }
            }
            return condition;
        }

        /// <summary>
        /// These static fields are shared by every Query instance and are set only by connect.
        /// </summary>
        private static OleDbConnection m_connection; // class to handle connections
        private static OleDbCommand m_command;       // class for sending commands
        private static string m_fileName = "data.mdb"; // file name of the db.
        /// <summary>
        /// Folder that holds the database file. It must end with a path separator, because it is
        /// concatenated directly before the file name.
        /// </summary>
        private string m_path = "";
        /// <summary>
        /// This provider prefix ends with "data source = ", so the path and file name follow it
        /// directly.
        /// </summary>
        private static string m_oledb = "Provider=Microsoft.JET.OLEDB.4.0;data source = ";
        private string m_connWords = "";	// the connection string
        /// <summary>
        /// The password segment goes last, and its leading semicolon separates it from the file
        /// name.
        /// </summary>
        private string m_passwords = ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD;";
	};
}
