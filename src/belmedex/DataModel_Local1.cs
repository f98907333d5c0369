/*
 * Wraps one SQLite connection to a maindb.db file under the folder returned by
 * MainForm.GetCurrentMyPicturesFolder, and provides the queries the application runs on its
 * Folders, Queue, Originals and CARCI tables. File paths are queued per folder in Queue and read
 * back as QueueElement objects. They are then recorded in Originals with an MD5 value, and their
 * CARCI rows are inserted in batches and later filtered by variant and exclusion switches held on
 * MainForm.Instance. Most public methods take the static MainForm.local1dbLocker monitor around
 * their work, so threads share the single connection one command at a time. Because C# monitors
 * are reentrant, a method such as AddNewGroupFolderNode can call other locking methods while it
 * already holds the lock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Data;
using Finisar.SQLite;

namespace belmedex
{
    public class DataModel_Local1
    {
        
        /// <summary>
        /// Single connection used by every command in this class. It is opened by the constructor
        /// and closed and disposed by close(). Threads are serialised on it only by taking
        /// MainForm.local1dbLocker, which most methods here do before they create a command.
        /// </summary>
        public Finisar.SQLite.SQLiteConnection connection_Local;

        /// <summary>
        /// Asks SQLite to rebuild the database file, which reclaims space left by deleted rows. It
        /// runs under the shared lock, so no other locking method of this class can use the
        /// connection while it runs.
        /// </summary>
        public void VACUUM()
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            SQLiteCommand myCommand = new SQLiteCommand("VACUUM", connection_Local);
            myCommand.ExecuteNonQuery();
            myCommand.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Returns the row count of the named table. The name is concatenated into the SQL text
        /// because a table name cannot be a bound parameter, so strTable must be a valid table
        /// name. COUNT(*) always yields one row, so the -1 start value comes back only if the
        /// reader yields nothing.
        /// </summary>
        public int ReadCountOfAllRows(string strTable)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            int rezult = -1;


            SQLiteCommand sqlite_cmd;
            sqlite_cmd = new SQLiteCommand("SELECT COUNT(*) AS result  FROM " + strTable, connection_Local);
            SQLiteDataReader sqlite_datareader;
            sqlite_datareader = sqlite_cmd.ExecuteReader();
            while (sqlite_datareader.Read())
            {
                rezult = sqlite_datareader.GetInt32(sqlite_datareader.GetOrdinal("result"));
            }

            sqlite_datareader.Close();
            sqlite_cmd.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return rezult;
        }
        
        /// <summary>
        /// Connection string built by the constructor. The connection is created from it once, at
        /// construction, so assigning a new value later does not reconnect.
        /// </summary>
        public string connectionString_Local
        {
            get;
            set;
        }



        /// <summary>
        /// Builds the path database\maindb.db under the current pictures folder, with SQLite format
        /// Version=3, and opens the connection at once. MainForm.Instance must therefore already
        /// exist when this class is constructed.
        /// </summary>
        public DataModel_Local1()
        {
            connectionString_Local = String.Format("Data Source={0}; Version=3",MainForm.Instance.GetCurrentMyPicturesFolder() + "\\database\\maindb.db");
            connection_Local = new SQLiteConnection(connectionString_Local);	
            open();
        }


        /// <summary>
        /// Opens the connection only when it is not already open, so a second call does nothing.
        /// </summary>
        public void open()
        {
            if (ConnectionState.Open != connection_Local.State)
            {
                connection_Local.Open();
            }
        }

        /// <summary>
        /// Closes the connection and then disposes it. After this call the instance holds a
        /// disposed connection.
        /// </summary>
        public void close()
        {
            connection_Local.Close();
            connection_Local.Dispose();
        }

        /// <summary>
        /// Maps a folder's global Guid to its integer IdFolders key. The result stays -2 when no
        /// row matches. If several rows matched, the last one read would win, because the loop
        /// overwrites the result on each row.
        /// </summary>
        public int GetFolderNodeIdByGuid(Guid in_guid)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            int rezult = -2;


            SQLiteCommand sqlite_cmd;
            sqlite_cmd = new SQLiteCommand("SELECT IdFolders  FROM Folders " +
                                              "WHERE IdFolders_Global =@IdFolders_Global", connection_Local);
            // The Guid is bound here the same way AddNewGroupFolderNode binds it on insert, so the
            // stored and the searched forms come from the same provider conversion.
            sqlite_cmd.Parameters.Add("@IdFolders_Global", in_guid);

            SQLiteDataReader sqlite_datareader;
            sqlite_datareader = sqlite_cmd.ExecuteReader();
            while (sqlite_datareader.Read())
            {
                rezult = sqlite_datareader.GetInt32(sqlite_datareader.GetOrdinal("IdFolders"));
            }
            sqlite_datareader.Close();
            sqlite_datareader.Dispose();
            sqlite_cmd.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return rezult;
        }

        /// <summary>
        /// Adds a folder node unless a Folders row with the same RealName already exists. The
        /// duplicate check, the Guid lookup and the id lookup each take MainForm.local1dbLocker
        /// again, which works because the monitor is reentrant for the thread that already holds
        /// it. In both branches fn receives guidID and IdFolders, so the caller's node is linked to
        /// the stored row either way. The return value tells which branch ran.
        /// </summary>
        public DbQueryResult AddNewGroupFolderNode(ref FolderNode fn,int in_IdUpperFolders)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            // A count of 1 or more means the name is present. The -1 that ReadCountOfRows returns
            // when no row is read falls through to the insert.
            int result = this.ReadCountOfRows("Folders", "RealName", DbType.String, fn.RealName);
            if (result >= 1)
            {
                // The existing row's Guid is read first and then used to fetch its integer key,
                // because GetFolderNodeIdByGuid searches by Guid.
                fn.guidID = this.ReadGUIDOfRow("Folders", "RealName", DbType.String, fn.RealName);
                fn.IdFolders = GetFolderNodeIdByGuid(fn.guidID);
                // The lock is also released on this early return path, which keeps Enter and Exit
                // paired.
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
                return DbQueryResult.ALRADYPRESENT;
            }
            else
            {
                SQLiteCommand sqlite_cmd;
                sqlite_cmd = new SQLiteCommand("INSERT INTO Folders \r\n" +
                                                  "(IdFolders_Global, IdUpperFolders, RealName, FullPath, VirtualName, CreatedDate, Type,npp, opened) \r\n" +
                                                  "VALUES (@IdFolders_Global, @IdUpperFolders, @RealName, @FullPath, @VirtualName, @CreatedDate, @Type,@npp, @opened)", connection_Local);
                // A fresh Guid identifies the new row. The insert does not supply the integer
                // IdFolders, so this Guid is the value used afterwards to find the key the
                // database assigned.
                Guid guidId = Guid.NewGuid();
                sqlite_cmd.Parameters.Add("@IdFolders_Global", guidId);
                sqlite_cmd.Parameters.Add("@IdUpperFolders", in_IdUpperFolders);
                sqlite_cmd.Parameters.Add("@RealName", fn.RealName);
                sqlite_cmd.Parameters.Add("@FullPath", fn.FullFolderPath);
                sqlite_cmd.Parameters.Add("@VirtualName", fn.VirtualName);
                sqlite_cmd.Parameters.Add("@npp", fn.npp);
                sqlite_cmd.Parameters.Add("@opened", fn.opened);
                // CreatedDate is added with only a DbType, and its value is set later through the
                // parameter indexer. The other parameters are added together with their values.
                sqlite_cmd.Parameters.Add("@CreatedDate", System.Data.DbType.DateTime);
                sqlite_cmd.Parameters.Add("@Type", fn.Type);
                sqlite_cmd.Parameters["@CreatedDate"].Value = System.DateTime.Now;
                sqlite_cmd.ExecuteNonQuery();
                sqlite_cmd.Dispose();
                // Reads back the integer key of the row just inserted, using the Guid bound above.
                fn.IdFolders = GetFolderNodeIdByGuid(guidId);
                fn.guidID = guidId;
                fn.CreatedDate = System.DateTime.Now;
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
                return DbQueryResult.OK;
            }
        }

        /// <summary>
        /// Stores a node's checkbox state in the opened column: true becomes 1 and false becomes 0.
        /// ReadRootFolderNodes applies the reverse rule and treats only opened == 1 as checked.
        /// </summary>
        public void UpdateFolderNodes_Checked(FolderNode al)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            int opened_local = 0;
            if (al.isChecked == true)
            {
                opened_local = 1;
            }
            string strquery = "UPDATE Folders SET opened = @opened WHERE IdFolders = @IdFolders";
            SQLiteCommand sqlite_cmd;
            sqlite_cmd = new SQLiteCommand(strquery, connection_Local);
            sqlite_cmd.Parameters.Add("@IdFolders", al.IdFolders);
            sqlite_cmd.Parameters.Add("@opened", opened_local);
            sqlite_cmd.ExecuteNonQuery();
            sqlite_cmd.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Loads every Folders row, with no filter on IdUpperFolders, into FolderNode objects
        /// created as ROOTGROUPFOLDERNODE. Each node also gets the number of Originals rows for
        /// that folder. The whole result is read while the lock is held, and the list comes back
        /// empty when the table has no rows.
        /// </summary>
        public System.Collections.ArrayList ReadRootFolderNodes()
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            System.Collections.ArrayList rezult1 = new System.Collections.ArrayList();

            SQLiteCommand sqlite_cmd2;
            // The correlated subquery counts Originals rows whose IdFolders equals the outer row's
            // key. It is the eleventh selected column and has no alias at the outer level, which
            // is why it is read by position further down.
            sqlite_cmd2 = new SQLiteCommand(" \r\nSELECT \r\nIdFolders, \r\nIdFolders_Global, \r\nIdUpperFolders, \r\nRealName, \r\nFullPath, \r\nVirtualName, \r\nCreatedDate, \r\nType ,\r\nnpp,\r\nopened, \r\n\r\n( \r\nSELECT COUNT(*) AS NumberOfImages FROM Originals WHERE IdFolders = fff.IdFolders \r\n)\r\n\r\n\r\n--5 AS NumberOfImages\r\n/*( \r\nSELECT COUNT(*) AS NumberOfImages FROM Originals WHERE IdFolders = fff.IdFolders \r\n) */ \r\n\r\nFROM Folders fff", connection_Local);
            SQLiteDataReader sqlite_datareader2;
            sqlite_datareader2 = sqlite_cmd2.ExecuteReader();
            while (sqlite_datareader2.Read())
            {
                FolderNode fn = new FolderNode(FolderNodeTypes.ROOTGROUPFOLDERNODE);
                fn.IdFolders = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("IdFolders"));
                fn.guidID = sqlite_datareader2.GetGuid(sqlite_datareader2.GetOrdinal("IdFolders_Global"));
                fn.IdUpperFolders = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("IdUpperFolders"));
                fn.RealName = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("RealName"));
                fn.FullFolderPath = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("FullPath"));
                fn.VirtualName = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("VirtualName"));
                // If the reader cannot convert a CreatedDate value to DateTime, the load does not
                // stop; that node gets the current time instead.
                try
                {
                    fn.CreatedDate = sqlite_datareader2.GetDateTime(sqlite_datareader2.GetOrdinal("CreatedDate"));
                }
                catch
                {
                    fn.CreatedDate = System.DateTime.Now;
                }
                fn.Type = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("Type"));
                fn.npp = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("npp"));
                fn.opened = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("opened"));
                // isChecked comes from opened: only the value 1 checks the node, and 0 or any
                // other stored number leaves it unchecked.
                fn.isChecked = false;
                if (fn.opened == 1)
                {
                    fn.isChecked = true;
                }

                // Ordinals are zero-based: IdFolders is 0 and opened is 9, so position 10 is the
                // unaliased subquery count.
                fn.NumberOfImages = sqlite_datareader2.GetInt32(10);
                fn.NumberOfImages.ToString();

                rezult1.Add(fn);
            }
            sqlite_datareader2.Close();
            sqlite_datareader2.Dispose();
            sqlite_cmd2.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return rezult1;
        }

        /// <summary>
        /// Returns the FullName of an Originals row with the given MD5, or the initial empty string
        /// when no row matches. When several rows match, the last row read wins.
        /// </summary>
        public string SelectFullNameFromOriginalByMD5(string MD5)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            string rezult = "";
            SQLiteCommand sqlite_cmd;
            sqlite_cmd = new SQLiteCommand(" \r\nSELECT FullName FROM Originals WHERE MD5 = @MD5", connection_Local);
            sqlite_cmd.Parameters.Add("@MD5", MD5);

            SQLiteDataReader sqlite_datareader;
            sqlite_datareader = sqlite_cmd.ExecuteReader();
            while (sqlite_datareader.Read())
            {
                rezult = sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("FullName"));
            }
            sqlite_datareader.Close();
            sqlite_datareader.Dispose();
            sqlite_cmd.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return rezult;
        }
        
        /// <summary>
        /// Records a queued file in Originals, but only if its folder still has a row in Folders.
        /// The folder check and the insert run under one hold of the lock, so no other locking
        /// method of this class can delete the folder between them.
        /// </summary>
        public void InsertNewFileToOriginals(QueueElement tempQE, string MD5, bool isExcludedBecauseBad)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);

            int numberOfFolder_in_FolderTable = -1;

            SQLiteCommand sqlite_cmd;
            // COUNT(*) on the folder key gives 0 when the folder row is gone, for example after
            // DeleteFolder_FirstStep. In that case no Originals row is written.
            sqlite_cmd = new SQLiteCommand("SELECT COUNT(*) AS result  FROM Folders WHERE IdFolders = @IdFolders", connection_Local);
            sqlite_cmd.Parameters.Add("@IdFolders", tempQE.IdFolders);
            SQLiteDataReader sqlite_datareader;
            sqlite_datareader = sqlite_cmd.ExecuteReader();
            while (sqlite_datareader.Read())
            {
                numberOfFolder_in_FolderTable = sqlite_datareader.GetInt32(sqlite_datareader.GetOrdinal("result"));
            }

            sqlite_datareader.Close();
            sqlite_cmd.Dispose();


            if (numberOfFolder_in_FolderTable > 0)
            {
                SQLiteCommand sqlite_cmd3;
                sqlite_cmd3 = new SQLiteCommand("\r\nINSERT INTO Originals (\r\n                IdOriginalFiles_Global,\r\n                FullName,\r\n                MD5, \r\n                Excluded, \r\nIdFolders\r\n                ) \r\n                VALUES (\r\n                @IdOriginalFiles_Global,\r\n                @FullName,\r\n                @MD5, \r\n                @Excluded, \r\n@IdFolders\r\n                )\r\n\r\n\r\n", connection_Local);
                Guid guidId = Guid.NewGuid();
                sqlite_cmd3.Parameters.Add("@IdOriginalFiles_Global", guidId);
                sqlite_cmd3.Parameters.Add("@FullName", tempQE.FullName);
                sqlite_cmd3.Parameters.Add("@MD5", MD5);
                sqlite_cmd3.Parameters.Add("@Excluded", isExcludedBecauseBad);
                sqlite_cmd3.Parameters.Add("@IdFolders", tempQE.IdFolders);
                // Any exception from the insert is caught and discarded. That file then has no
                // Originals row, and the method still releases the lock and returns normally.
                try
                {
                    sqlite_cmd3.ExecuteNonQuery();
                }
                catch
                {
                }
                sqlite_cmd3.Dispose();
            }
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Counts CARCI rows that match the variant switches on MainForm.Instance. It builds the
        /// same condition text as SelectAllCARCIToArrayList but without the folder and Excluded
        /// filters. Each switch that is on widens its column to IN (1,0), and each switch that is
        /// off pins the column to IN (0).
        /// </summary>
        public int SelectVariantsOfCIFromDb()
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            int rezult = -1;
            string strTemp = "";
            string varStr = "";
            if (MainForm.Instance.bool_CIvariants_Originals == true)
            {
                // When the Originals switch is on, rows with all four variant flags at 0 are added
                // with OR. SQL gives AND higher precedence than OR, so this term is an alternative
                // to the whole variant condition.
                strTemp = " OR (Mirror=0 AND L90=0 AND R90=0 AND R180=0) ";
            }

            // Placeholders #0 to #3 take the allowed values for Mirror, L90, R90 and R180, and #4
            // takes EnabledVariants. For example, with only Mirror on, the text becomes (Mirror IN
            // (1,0)) AND (L90 IN (0)) AND (R90 IN (0)) AND (R180 IN (0) AND 1=1).
            varStr = "  (Mirror IN (#0)) AND (L90 IN (#1)) AND (R90 IN (#2)) AND (R180 IN (#3)  AND 1=#4)";
            // Stays 0 unless at least one variant switch is on. At 0, the clause 1=#4 becomes 1=0,
            // the variant condition is false for every row, and only the Originals term can match.
            // With the Originals switch also off, the count is 0.
            int EnabledVariants = 0;
            if (MainForm.Instance.bool_CIvariants_Mirror == true)
            {
                varStr = varStr.Replace("#0", "1,0");
                EnabledVariants = 1;
            }
            else
            {
                varStr = varStr.Replace("#0", "0");
            }
            if (MainForm.Instance.bool_CIvariants_L90 == true)
            {
                varStr = varStr.Replace("#1", "1,0");
                EnabledVariants = 1;
            }
            else
            {
                varStr = varStr.Replace("#1", "0");
            }
            if (MainForm.Instance.bool_CIvariants_R90 == true)
            {
                varStr = varStr.Replace("#2", "1,0");
                EnabledVariants = 1;
            }
            else
            {
                varStr = varStr.Replace("#2", "0");
            }
            if (MainForm.Instance.bool_CIvariants_R180 == true)
            {
                varStr = varStr.Replace("#3", "1,0");
                EnabledVariants = 1;
            }
            else
            {
                varStr = varStr.Replace("#3", "0");
            }
            // #4 is replaced only after all four switches have been read, because any one of them
            // can set EnabledVariants.
            varStr = varStr.Replace("#4", EnabledVariants.ToString());



            SQLiteCommand sqlite_cmd;
            sqlite_cmd = new SQLiteCommand("SELECT COUNT(*) AS result  \r\nFROM CARCI \r\nWHERE " + varStr + strTemp, connection_Local);
            SQLiteDataReader sqlite_datareader;
            sqlite_datareader = sqlite_cmd.ExecuteReader();
            while (sqlite_datareader.Read())
            {
                rezult = sqlite_datareader.GetInt32(sqlite_datareader.GetOrdinal("result"));
            }

            sqlite_datareader.Close();
            sqlite_datareader.Dispose();
            sqlite_cmd.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return rezult;
        }
        /// <summary>
        /// Sets Excluded on every CARCI row whose MD5 matches. The integer goes into the SQL text,
        /// while the MD5 is bound as a parameter. An int turned into a string holds only digits and
        /// perhaps a minus sign, so the statement parses for any value.
        /// </summary>
        public void UpdateCARCISetExcludedCellImages(string inMD5, int value)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            string strquery = "UPDATE CARCI SET Excluded = "+value.ToString()+" WHERE MD5 = @inMD5";
            SQLiteCommand sqlite_cmd;
            sqlite_cmd = new SQLiteCommand(strquery, connection_Local);
            sqlite_cmd.Parameters.Add("@inMD5", inMD5);
            sqlite_cmd.ExecuteNonQuery();
            sqlite_cmd.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);

        }
        /// <summary>
        /// Returns the CARCI rows for the folders selected on MainForm. They are filtered by the
        /// same variant switches as SelectVariantsOfCIFromDb and by an Excluded rule that depends
        /// on boolincludeRejectedImages. Each row becomes a CARCIElement, with the orientation
        /// columns cast to ENUM_ORIENTATION.
        /// </summary>
        public System.Collections.ArrayList SelectAllCARCIToArrayList()
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            System.Collections.ArrayList rezult = new System.Collections.ArrayList();
            string strTemp = "";
            string refreshStr = "";
            if (MainForm.Instance.bool_CIvariants_Originals == true)
            {
                strTemp = " OR (Mirror=0 AND L90=0 AND R90=0 AND R180=0) ";
            }

            refreshStr = "  (Mirror IN (#0)) AND (L90 IN (#1)) AND (R90 IN (#2)) AND (R180 IN (#3)  AND 1=#4)";
            int EnabledVariants = 0;
            if (MainForm.Instance.bool_CIvariants_Mirror == true)
            {
                refreshStr = refreshStr.Replace("#0", "1,0");
                EnabledVariants = 1;
            }
            else
            {
                refreshStr = refreshStr.Replace("#0", "0");
            }
            if (MainForm.Instance.bool_CIvariants_L90 == true)
            {
                refreshStr = refreshStr.Replace("#1", "1,0");
                EnabledVariants = 1;
            }
            else
            {
                refreshStr = refreshStr.Replace("#1", "0");
            }
            if (MainForm.Instance.bool_CIvariants_R90 == true)
            {
                refreshStr = refreshStr.Replace("#2", "1,0");
                EnabledVariants = 1;
            }
            else
            {
                refreshStr = refreshStr.Replace("#2", "0");
            }
            if (MainForm.Instance.bool_CIvariants_R180 == true)
            {
                refreshStr = refreshStr.Replace("#3", "1,0");
                EnabledVariants = 1;
            }
            else
            {
                refreshStr = refreshStr.Replace("#3", "0");
            }
            refreshStr = refreshStr.Replace("#4", EnabledVariants.ToString());
            // The start value 9 is always replaced. With rejected images included, only Excluded =
            // 8 is dropped; otherwise only Excluded = 1 is dropped. In both cases 0 and every
            // other value pass.
            string temp9 = "9";
            if (MainForm.Instance.boolincludeRejectedImages == true)
            {
                temp9 = "8";
            }else
            {
                temp9 = "1";
            }

            SQLiteCommand sqlite_cmd2;
            // GetIdsOfSelectedFolders is appended directly after IN, so its result must be a
            // parenthesised SQL list such as (3,7) for the statement to parse. The variant text
            // and the Originals term share one pair of parentheses, so their OR cannot bypass the
            // folder and Excluded conditions.
            sqlite_cmd2 = new SQLiteCommand(" \r\n\r\n\r\n\r\nSELECT \r\n" +
                "                IdCARCI,\r\n" +
                "                IdCARCI_Global,\r\n" +
                "                IdFolders,\r\n" +
                "                MD5, \r\n" +
                "                OrientationCurrent,\r\n" +
                "                OrientationOrig,\r\n" +
                "                Mirror,\r\n" +
                "                L90,\r\n" +
                "                R90,\r\n" +
                "                R180,\r\n" +
                "                LabData,\r\n" +
                "                Excluded\r\nFROM CARCI WHERE IdFolders IN "+MainForm.Instance.GetIdsOfSelectedFolders()+" AND (Excluded NOT IN("+temp9+ ")) AND\r\n("+refreshStr+strTemp + ")\r\n;\r\n", connection_Local);
            SQLiteDataReader sqlite_datareader2;
            sqlite_datareader2 = sqlite_cmd2.ExecuteReader();
            while (sqlite_datareader2.Read())
            {
                CARCIElement ce = new CARCIElement();
                ce.IdCARCI = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("IdCARCI"));
                ce.IdCARCI_Global = sqlite_datareader2.GetGuid(sqlite_datareader2.GetOrdinal("IdCARCI_Global"));
                ce.IdFolders = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("IdFolders"));
                ce.MD5 = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("MD5"));

                ce.OrientationCurrent = (ENUM_ORIENTATION)sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("OrientationCurrent"));
                ce.OrientationOrig = (ENUM_ORIENTATION)sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("OrientationOrig"));
                ce.Mirror = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("Mirror"));
                ce.L90 = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("L90"));
                ce.R90 = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("R90"));
                ce.R180 = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("R180"));
                ce.LabData = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("LabData"));
                ce.Excluded = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("Excluded"));

                rezult.Add(ce);
            }

            sqlite_datareader2.Close();
            sqlite_datareader2.Dispose();
            sqlite_cmd2.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return rezult;
        }

        /// <summary>
        /// Returns only the CARCI rows of one folder whose four variant flags are all 0, regardless
        /// of the switches and of Excluded. DeleteFolder calls it before deleting, to collect the
        /// MD5 values that name the cached files.
        /// </summary>
        public System.Collections.ArrayList SelectAllCARCIFromIdFoldersToArrayList(int IdFolders)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            System.Collections.ArrayList rezult = new System.Collections.ArrayList();

            SQLiteCommand sqlite_cmd2;
            sqlite_cmd2 = new SQLiteCommand(" \r\n\r\n\r\n\r\nSELECT \r\n" +
                "                IdCARCI,\r\n" +
                "                IdCARCI_Global,\r\n" +
                "                IdFolders,\r\n" +
                "                MD5, \r\n" +
                "                OrientationCurrent,\r\n" +
                "                OrientationOrig,\r\n" +
                "                Mirror,\r\n" +
                "                L90,\r\n" +
                "                R90,\r\n" +
                "                R180,\r\n" +
                "                LabData,\r\n" +
                "                Excluded \r\nFROM CARCI WHERE IdFolders=@IdFolders AND Mirror=0 AND L90=0 AND R90=0 AND R180=0", connection_Local);
            sqlite_cmd2.Parameters.Add("@IdFolders", IdFolders);
            SQLiteDataReader sqlite_datareader2;
            sqlite_datareader2 = sqlite_cmd2.ExecuteReader();
            while (sqlite_datareader2.Read())
            {
                CARCIElement ce = new CARCIElement();
                ce.IdCARCI = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("IdCARCI"));
                ce.IdCARCI_Global = sqlite_datareader2.GetGuid(sqlite_datareader2.GetOrdinal("IdCARCI_Global"));
                ce.IdFolders = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("IdFolders"));
                ce.MD5 = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("MD5"));

                ce.OrientationCurrent = (ENUM_ORIENTATION)sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("OrientationCurrent"));
                ce.OrientationOrig = (ENUM_ORIENTATION)sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("OrientationOrig"));
                ce.Mirror = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("Mirror"));
                ce.L90 = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("L90"));
                ce.R90 = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("R90"));
                ce.R180 = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("R180"));
                ce.LabData = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("LabData"));
                ce.Excluded = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("Excluded"));

                rezult.Add(ce);
            }
            sqlite_datareader2.Close();
            sqlite_datareader2.Dispose();
            sqlite_cmd2.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return rezult;
        }

        /// <summary>
        /// Inserts a batch of CARCI rows in one transaction, after checking that the folder of the
        /// first element exists. Only list[0] is checked, so the whole batch is treated as
        /// belonging to that one folder. An empty list leaves the count at -1, and nothing is
        /// written.
        /// </summary>
        public void InsertNewCARCIToDB(System.Collections.ArrayList list)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);

            try
            {
                int numberOfFolder_in_FolderTable = -1;
                if (list.Count > 0)
                {
                    CARCIElement tempCE = new CARCIElement();
                    tempCE = (CARCIElement)list[0];
                    SQLiteCommand sqlite_cmd;
                    sqlite_cmd = new SQLiteCommand("SELECT COUNT(*) AS result  FROM Folders WHERE IdFolders = @IdFolders", connection_Local);
                    sqlite_cmd.Parameters.Add("@IdFolders", tempCE.IdFolders);
                    SQLiteDataReader sqlite_datareader;
                    sqlite_datareader = sqlite_cmd.ExecuteReader();
                    while (sqlite_datareader.Read())
                    {
                        numberOfFolder_in_FolderTable = sqlite_datareader.GetInt32(sqlite_datareader.GetOrdinal("result"));
                    }
                    sqlite_datareader.Close();
                    sqlite_cmd.Dispose();
                }
                if (numberOfFolder_in_FolderTable > 0)
                {
                    // The transaction groups the whole batch under a single commit, so SQLite does
                    // not commit each row separately.
                    SQLiteTransaction sqlite_Transaction = connection_Local.BeginTransaction();

                    try
                    {
                        for (int i1 = 0; i1 < list.Count; i1++)
                        {
                            CARCIElement ce = new CARCIElement();
                            ce = (CARCIElement)list[i1];
                            SQLiteCommand sqlite_cmd3;
                            sqlite_cmd3 = new SQLiteCommand("\r\n\r\nINSERT INTO CARCI (\r\n                IdCARCI_Global,\r\n                IdFolders,\r\n                MD5, \r\n                OrientationCurrent,\r\n                OrientationOrig,\r\n                Mirror,\r\n                L90,\r\n                R90,\r\n                R180,\r\n                LabData,\r\n                Excluded\r\n                ) \r\n                VALUES (\r\n                @IdCARCI_Global,\r\n                @IdFolders,\r\n                @MD5, \r\n                @OrientationCurrent,\r\n                @OrientationOrig,\r\n                @Mirror,\r\n                @L90,\r\n                @R90,\r\n                @R180,\r\n                @LabData,\r\n                @Excluded\r\n                ) ", connection_Local);
                            // Each row gets a new Guid; the IdCARCI_Global already on the incoming
                            // element is not bound.
                            Guid guidId = Guid.NewGuid();
                            sqlite_cmd3.Parameters.Add("@IdCARCI_Global", guidId);
                            sqlite_cmd3.Parameters.Add("@IdFolders", ce.IdFolders);
                            sqlite_cmd3.Parameters.Add("@MD5", ce.MD5);
                            // The orientations are stored as their enum integer values, which
                            // SelectAllCARCIToArrayList casts back to ENUM_ORIENTATION.
                            sqlite_cmd3.Parameters.Add("@OrientationCurrent", (int)ce.OrientationCurrent);
                            sqlite_cmd3.Parameters.Add("@OrientationOrig", (int)ce.OrientationOrig);
                            sqlite_cmd3.Parameters.Add("@Mirror", ce.Mirror);
                            sqlite_cmd3.Parameters.Add("@L90", ce.L90);
                            sqlite_cmd3.Parameters.Add("@R90", ce.R90);
                            sqlite_cmd3.Parameters.Add("@R180", ce.R180);
                            sqlite_cmd3.Parameters.Add("@LabData", ce.LabData);
                            sqlite_cmd3.Parameters.Add("@Excluded", ce.Excluded);
                            sqlite_cmd3.ExecuteNonQuery();
                            sqlite_cmd3.Dispose();
                        }
                        sqlite_Transaction.Commit();
                    }
                    finally
                    {
                        // Left uncommitted by a failed insert, the batch is rolled back here.
                        sqlite_Transaction.Dispose();
                    }
                
                }
            }
            finally
            {
                // Releasing the lock in finally keeps it balanced when the count query, an insert
                // or the commit throws. The exception still reaches the caller.
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            }
        }

        /// <summary>
        /// Queues every element of list under the single folder key IdFolder, each with a new Guid,
        /// inside one transaction that is committed after the last insert. An empty list commits an
        /// empty transaction.
        /// </summary>
        public void InsertIdFoldersAndFilesToQueue(System.Collections.ArrayList list,int IdFolder)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            SQLiteTransaction sqlite_Transaction = connection_Local.BeginTransaction();
            for (int i = 0; i < list.Count; i++)
            {
                SQLiteCommand sqlite_cmd_таблицу_Queue;
                sqlite_cmd_таблицу_Queue = new SQLiteCommand("INSERT INTO Queue (\r\n                IdQueue_Global,\r\n                IdFolders,\r\n                FullName\r\n                ) \r\n                VALUES (\r\n                @IdQueue_Global,\r\n                @IdFolders,\r\n                @FullName\r\n                )", connection_Local);
                string FullName;
                // Each element must be a FileData, or the cast throws. Only its FullName is
                // stored.
                FullName = ((FileData)list[i]).FullName;
                Guid guidId = Guid.NewGuid();
                sqlite_cmd_таблицу_Queue.Parameters.Add("@IdQueue_Global", guidId);
                sqlite_cmd_таблицу_Queue.Parameters.Add("@IdFolders", IdFolder);
                sqlite_cmd_таблицу_Queue.Parameters.Add("@FullName", FullName);
                sqlite_cmd_таблицу_Queue.ExecuteNonQuery();
                sqlite_cmd_таблицу_Queue.Dispose();
            }
            sqlite_Transaction.Commit();
            sqlite_Transaction.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Reads the whole Queue table into QueueElement objects. There is no ORDER BY, so the
        /// order is whatever SQLite returns for the table.
        /// </summary>
        public System.Collections.ArrayList GetQueueElementsArrayList()
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            System.Collections.ArrayList AL = new System.Collections.ArrayList();


            SQLiteCommand sqlite_cmd2;
            sqlite_cmd2 = new SQLiteCommand(" \r\nSELECT \r\nIdQueue, \r\nIdQueue_Global, \r\nIdFolders, \r\nFullName \r\nFROM Queue", connection_Local);
            SQLiteDataReader sqlite_datareader2;
            sqlite_datareader2 = sqlite_cmd2.ExecuteReader();
            while (sqlite_datareader2.Read())
            {
                QueueElement ce = new QueueElement();
                ce.IdQueue = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("IdQueue"));
                ce.IdQueue_Global = sqlite_datareader2.GetGuid(sqlite_datareader2.GetOrdinal("IdQueue_Global"));
                ce.IdFolders = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("IdFolders"));
                ce.FullName = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("FullName"));
                AL.Add(ce);
            }

            sqlite_datareader2.Close();
            sqlite_datareader2.Dispose();
            sqlite_cmd2.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return AL;
        }
        public void DeleteAllPhotosFromDataBase(System.Collections.ArrayList arraylist)
        {
        }


        /// <summary>
        /// Returns what MainForm.Instance.GS gives for a month_ key chosen by number: 1 selects
        /// month_January and 12 selects month_December. Any value outside 1 to 12 matches no case
        /// and returns the initial empty string. This method uses neither the database nor the
        /// lock.
        /// </summary>
        public string GetMonths(int intMonth)
        {
            string rezult = "";
            int month = intMonth;
            switch (month)
            {
                case 1: { rezult = MainForm.Instance.GS("month_January"); break; }
                case 2: { rezult = MainForm.Instance.GS("month_February"); break; }
                case 3: { rezult = MainForm.Instance.GS("month_March"); break; }
                case 4: { rezult = MainForm.Instance.GS("month_April"); break; }
                case 5: { rezult = MainForm.Instance.GS("month_May"); break; }
                case 6: { rezult = MainForm.Instance.GS("month_June"); break; }
                case 7: { rezult = MainForm.Instance.GS("month_July"); break; }
                case 8: { rezult = MainForm.Instance.GS("month_August"); break; }
                case 9: { rezult = MainForm.Instance.GS("month_September"); break; }
                case 10: { rezult = MainForm.Instance.GS("month_October"); break; }
                case 11: { rezult = MainForm.Instance.GS("month_November"); break; }
                case 12: { rezult = MainForm.Instance.GS("month_December"); break; }
            }
            return rezult;
        }


        /// <summary>
        /// Reads the column named by IskomijParam from rows of strTable where strParameterName
        /// equals value. The table and column names are concatenated into the SQL, while value is
        /// bound with the given DbType. The column value is cast to string, so it must hold text.
        /// With several matching rows the last one wins, and with none the empty string comes back.
        /// </summary>
        public string ReadStringValueFromTable(string strTable, string IskomijParam, string strParameterName, System.Data.DbType dt, object value)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            string rezult = "";


            try
            {
                SQLiteCommand sqlite_cmd;
                sqlite_cmd = new SQLiteCommand("SELECT " + IskomijParam+"   FROM " + strTable + " WHERE " + strParameterName + " =@param", connection_Local);
                // Adding the parameter with a DbType creates it without a value, so the value is
                // assigned in a second step through the indexer.
                sqlite_cmd.Parameters.Add("@param", dt);
                sqlite_cmd.Parameters["@param"].Value = value;

                SQLiteDataReader sqlite_datareader;
                sqlite_datareader = sqlite_cmd.ExecuteReader();
                while (sqlite_datareader.Read())
                {
                    rezult = (string)sqlite_datareader[IskomijParam];
                }

                sqlite_datareader.Close();
                sqlite_datareader.Dispose();
                sqlite_cmd.Dispose();
            }
            finally
            {
                // The finally block releases the lock even when the query or the string cast
                // throws.
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            }
            return rezult;
        }

        /// <summary>
        /// Counts rows of strTable where strParameterName equals value, with value bound using the
        /// given DbType. It returns -1 only if the reader yields no row.
        /// </summary>
        public int ReadCountOfRows(string strTable, string strParameterName, System.Data.DbType dt, object value)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            int rezult = -1;


            SQLiteCommand sqlite_cmd;
            sqlite_cmd = new SQLiteCommand("SELECT COUNT(*) AS result  FROM " + strTable + " WHERE " + strParameterName + " =@param", connection_Local);
            sqlite_cmd.Parameters.Add("@param", dt);
            sqlite_cmd.Parameters["@param"].Value = value;

            SQLiteDataReader sqlite_datareader;
            sqlite_datareader = sqlite_cmd.ExecuteReader();
            while (sqlite_datareader.Read())
            {
                rezult = sqlite_datareader.GetInt32(sqlite_datareader.GetOrdinal("result"));
            }
            
            sqlite_datareader.Close();
            sqlite_datareader.Dispose();
            sqlite_cmd.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return rezult;
        }

        /// <summary>
        /// Returns IdFolders_Global from a row where strParameterName equals value. The selected
        /// column is fixed, so strTable must have that column, as Folders does in
        /// AddNewGroupFolderNode. The value is read as a string and parsed by new Guid(string), so
        /// it must be in a format that constructor accepts. With no match, the result keeps the
        /// value from new Guid().
        /// </summary>
        public Guid ReadGUIDOfRow(string strTable, string strParameterName, System.Data.DbType dt, object value)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            Guid rezult;
            string strparam;

            try
            {
                rezult = new Guid();
                SQLiteCommand sqlite_cmd;
                sqlite_cmd = new SQLiteCommand("SELECT IdFolders_Global AS result  FROM " + strTable + " WHERE " + strParameterName + " =@param", connection_Local);
                sqlite_cmd.Parameters.Add("@param", dt);
                sqlite_cmd.Parameters["@param"].Value = value;

                SQLiteDataReader sqlite_datareader;
                sqlite_datareader = sqlite_cmd.ExecuteReader();
                while (sqlite_datareader.Read())
                {
                    strparam = (string)sqlite_datareader["result"];
                    rezult = new Guid(strparam);
                }

                sqlite_datareader.Close();
                sqlite_datareader.Dispose();
                sqlite_cmd.Dispose();
            }
            finally
            {
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            }
            return rezult;
        }

        /// <summary>
        /// Runs the same count query as ReadCountOfRows but never touches MainForm.local1dbLocker.
        /// Serialising its use of the shared connection is left to the caller.
        /// </summary>
        public int ReadCountOfRowsForTransaction(string strTable, string strParameterName, System.Data.DbType dt, object value)
        {
            int rezult = -1;
            SQLiteCommand sqlite_cmd;
            sqlite_cmd = new SQLiteCommand("SELECT COUNT(*) AS result  FROM " + strTable + " WHERE " + strParameterName + " =@param", connection_Local);
            sqlite_cmd.Parameters.Add("@param", dt);
            sqlite_cmd.Parameters["@param"].Value = value;

            SQLiteDataReader sqlite_datareader;
            sqlite_datareader = sqlite_cmd.ExecuteReader();
            while (sqlite_datareader.Read())
            {
                rezult = sqlite_datareader.GetInt32(sqlite_datareader.GetOrdinal("result"));
            }

            sqlite_datareader.Close();
            sqlite_datareader.Dispose();
            sqlite_cmd.Dispose();
            return rezult;
        }

        /// <summary>
        /// Same as ReadCountOfRowsForTransaction: a parameterised count with no locking that
        /// returns -1 only when no row is read.
        /// </summary>
        public int ReadCountOfRows1(string strTable, string strParameterName, System.Data.DbType dt, object value)
        {
            int rezult = -1;
            SQLiteCommand sqlite_cmd;
            sqlite_cmd = new SQLiteCommand("SELECT COUNT(*) AS result  FROM " + strTable + " WHERE " + strParameterName + " =@param", connection_Local);
            sqlite_cmd.Parameters.Add("@param", dt);
            sqlite_cmd.Parameters["@param"].Value = value;

            SQLiteDataReader sqlite_datareader;
            sqlite_datareader = sqlite_cmd.ExecuteReader();
            while (sqlite_datareader.Read())
            {
                rezult = sqlite_datareader.GetInt32(sqlite_datareader.GetOrdinal("result"));
            }

            sqlite_datareader.Close();
            sqlite_datareader.Dispose();
            sqlite_cmd.Dispose();
            return rezult;
        }

        /// <summary>
        /// Deletes the single Queue row with the item's IdQueue. An id that no longer exists simply
        /// affects no rows. Any exception from the delete is caught and ignored, and the lock is
        /// then released.
        /// </summary>
        public void DeleteFromQueue(QueueElement qe)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            SQLiteCommand sqlite_cmd3;
            sqlite_cmd3 = new SQLiteCommand("\r\n            DELETE FROM Queue WHERE IdQueue=@param;\r\n            ", connection_Local);
            sqlite_cmd3.Parameters.Add("@param", qe.IdQueue);
            try
            {
                sqlite_cmd3.ExecuteNonQuery();
            }
            catch
            {
            }
            sqlite_cmd3.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Removes a folder and every row keyed to its IdFolders, then deletes its cached image
        /// files. The CARCI list is read first because its MD5 values are needed to find the files,
        /// and after the DELETE those rows are gone.
        /// </summary>
        public void DeleteFolder(int IdFolders)
        {
            // This call takes and releases the lock by itself, before the deletes below take it
            // again.
            System.Collections.ArrayList al = SelectAllCARCIFromIdFoldersToArrayList(IdFolders);
            
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            SQLiteCommand sqlite_cmd3;
            // The four DELETE statements run as one command that shares one bound @param. The
            // dependent Queue, Originals and CARCI rows are removed before the Folders row.
            sqlite_cmd3 = new SQLiteCommand("\r\n            DELETE FROM Queue WHERE IdFolders=@param; \r\n            DELETE FROM Originals WHERE IdFolders=@param;  \r\n            DELETE FROM CARCI WHERE IdFolders=@param;  \r\n            DELETE FROM Folders WHERE IdFolders=@param;  \r\n            ", connection_Local);
            sqlite_cmd3.Parameters.Add("@param", IdFolders);
            sqlite_cmd3.ExecuteNonQuery();
            sqlite_cmd3.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);

            //nado udalit izobrazhenija
            for (int i = 0; i < al.Count; i++)
            {
                // For each row with all variant flags at 0, the _h and _v cached files are deleted
                // when present. This file work runs after the lock is released, so other threads
                // can use the database meanwhile. A file that cannot be deleted is skipped.
                CARCIElement ce = (CARCIElement)al[i];
                string localFileName_h = MainForm.Instance.GetFullNameOfCashedFile(ce.MD5, "_h");
                string localFileName_v = MainForm.Instance.GetFullNameOfCashedFile(ce.MD5, "_v");
                if (File.Exists(localFileName_h))
                {
                    try
                    {
                        File.Delete(localFileName_h);
                    }
                    catch
                    {
                    }
                }
                if (File.Exists(localFileName_v))
                {
                    try
                    {
                        File.Delete(localFileName_v);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Deletes only the Folders row and leaves its Queue, Originals and CARCI rows in place.
        /// Afterwards InsertNewFileToOriginals and InsertNewCARCIToDB find a count of 0 for that
        /// IdFolders and write nothing more for it.
        /// </summary>
        public void DeleteFolder_FirstStep(int IdFolders)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            SQLiteCommand sqlite_cmd3;
            sqlite_cmd3 = new SQLiteCommand("\r\n            DELETE FROM Folders WHERE IdFolders=@param;  \r\n            ", connection_Local);
            sqlite_cmd3.Parameters.Add("@param", IdFolders);
            sqlite_cmd3.ExecuteNonQuery();
            sqlite_cmd3.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Empties CARCI, Originals, Queue, Folders and OriginalFiles in one command, with Folders
        /// cleared after the tables keyed to it. Unlike DeleteFolder, it does not delete any cached
        /// image files on disk.
        /// </summary>
        public void CleanAllImagesFromDB()
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            SQLiteCommand sqlite_cmd3;
            sqlite_cmd3 = new SQLiteCommand("DELETE FROM CARCI; DELETE FROM Originals; DELETE FROM Queue; DELETE FROM Folders; DELETE FROM OriginalFiles;", connection_Local);
            sqlite_cmd3.ExecuteNonQuery();
            sqlite_cmd3.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }


    }
}
