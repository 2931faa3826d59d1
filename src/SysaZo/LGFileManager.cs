/*
 * Loads, saves and deletes pattern files and chord-progression files kept in two subdirectories of
 * ComDatas._sAppDir, and holds the loaded objects in two public lists. setDirName has to run
 * first, since both directory fields start empty and every path is built from them. read loads
 * patterns and then progressions, and each file is decoded by its own object's read method.
 * writeMidPatternData asks the user before replacing a same-named pattern and keeps
 * _oMidPatternList in step. Progressions are written and deleted without touching
 * _oChordProgressList.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using MuLogicalMid;
using MuLogical;

namespace SysaZo
{
    public class LGFileManager
    {
        public String                   _sPatternDirName                    = "";
        public String                   _sProgressDirName                   = "";
        public List<LGMidPatternData>   _oMidPatternList                    = new List<LGMidPatternData>();
        public List<LGChordProgress>    _oChordProgressList                 = new List<LGChordProgress>();

        public void setDirName()
        {
            _sPatternDirName                    = ComDatas._sAppDir + "\\pattern_data";
            _sProgressDirName                   = ComDatas._sAppDir + "\\chord_progress";
        }

        /// <summary>
        /// A failure in either loader stops the whole load. The reader passed by ref is the one
        /// open at the failure; it is closed here and the exception goes to ComOperation.exception.
        /// Patterns read before the failure stay in the list.
        /// </summary>
        public void read()
        {
            BinaryReader        oBinReader      = null;

            try
            {
                readMidPatternData(ref oBinReader);
                readChordProgress(ref oBinReader);
            }
            catch (Exception oE)
            {
                if (oBinReader != null)
                {
                    oBinReader.Close();
                }
                ComOperation.exception(oE);
            }
        }

        /// <summary>
        /// Each file gets its own stream and reader, and a file whose read returns false is skipped
        /// but still closed. A missing directory changes nothing. Entries are appended without
        /// clearing, so a second read duplicates them.
        /// </summary>
        private void readMidPatternData(ref BinaryReader oBinReader)
        {
            DirectoryInfo       idirInfo;
            LGMidPatternData    oMidPattern;

            idirInfo = new DirectoryInfo(_sPatternDirName);
            if (idirInfo.Exists)
            {
                foreach (FileInfo oFileInfo in idirInfo.GetFiles())
                {
                    FileStream fs = File.OpenRead(oFileInfo.FullName);
                    oBinReader = new BinaryReader(fs);
                    oMidPattern = new LGMidPatternData();
                    if (oMidPattern.read(oFileInfo, oBinReader))
                    {
                        _oMidPatternList.Add(oMidPattern);
                    }
                    oBinReader.Close();
                }
            }
        }

        /// <summary>
        /// Same scheme as readMidPatternData, appending each file that LGChordProgress.read
        /// accepts.
        /// </summary>
        private void readChordProgress(ref BinaryReader oBinReader)
        {
            DirectoryInfo           idirInfo;
            LGChordProgress         oChordProgress;

            idirInfo = new DirectoryInfo(_sProgressDirName);
            if (idirInfo.Exists)
            {
                foreach (FileInfo oFileInfo in idirInfo.GetFiles())
                {
                    FileStream fs = File.OpenRead(oFileInfo.FullName);
                    oBinReader = new BinaryReader(fs);
                    oChordProgress = new LGChordProgress();
                    if (oChordProgress.read(oFileInfo, oBinReader))
                    {
                        _oChordProgressList.Add(oChordProgress);
                    }
                    oBinReader.Close();
                }
            }
        }

        /**
         * 同名ファイルの存在確認処理
         */
        public ComOperation.EnComfirmSameFile isSameFileExist(String sDirName, String sFileName)
        {
            DirectoryInfo               iDirInfo;
            DialogResult                eConfirm;

            iDirInfo = new DirectoryInfo(sDirName);

            // Names compare case-insensitively, so "Ptn" matches an existing "ptn". A missing
            // directory or no match gives None. On the first match, Yes gives Overwrite and No
            // gives Exist.
            if(!Directory.Exists(sDirName))
            {
                return ComOperation.EnComfirmSameFile.EnComfirmSameFile_None;
            }

            foreach (FileInfo fileInfo in iDirInfo.GetFiles())
            {
                if (String.Equals(sFileName, fileInfo.Name, StringComparison.OrdinalIgnoreCase))
                {
                    eConfirm = System.Windows.Forms.MessageBox.Show(ComOperation.DF_COMFIRM_SAME_FILE_NAME, "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (eConfirm == DialogResult.Yes)
                    {
                        return ComOperation.EnComfirmSameFile.EnComfirmSameFile_Overwrite;
                    }
                    else if (eConfirm == DialogResult.No)
                    {
                        return ComOperation.EnComfirmSameFile.EnComfirmSameFile_Exist;
                    }
                }
            }

            return ComOperation.EnComfirmSameFile.EnComfirmSameFile_None;
        }

        public bool writeMidPatternData(LGMidPatternData oMidPatternData, ref BinaryWriter oBinWriter)
        {
            if (!Directory.Exists(_sPatternDirName))
            {
                Directory.CreateDirectory(_sPatternDirName);
            }

            ComOperation.EnComfirmSameFile eIsSameFile = isSameFileExist(_sPatternDirName, oMidPatternData._sName);

            if (eIsSameFile == ComOperation.EnComfirmSameFile.EnComfirmSameFile_Exist)
            {
                return false;
            }

            // Overwrite deletes the old file and the first in-memory entry with the same
            // case-insensitive name. The break matters because removing from _oMidPatternList and
            // then continuing its foreach would throw.
            if (eIsSameFile == ComOperation.EnComfirmSameFile.EnComfirmSameFile_Overwrite)
            {
                deleteMidPatternData(oMidPatternData);
                foreach (LGMidPatternData sameData in _oMidPatternList)
                {
                    if (oMidPatternData._sName.Equals(sameData._sName, StringComparison.OrdinalIgnoreCase))
                    {
                        _oMidPatternList.Remove(sameData);
                        break;
                    }
                }
            }

            // FileMode.Create truncates any existing file. The writer goes back to the caller open
            // through oBinWriter, so closing it is the caller's job.
            FileStream fs = new FileStream(_sPatternDirName + "\\" + oMidPatternData._sName, FileMode.Create, FileAccess.Write);
            oBinWriter = new BinaryWriter(fs);
            oMidPatternData.write(oBinWriter);
            _oMidPatternList.Add(oMidPatternData);

            return true;
        }

        public void writeChordProgress(LGChordProgress oChordProgress, ref BinaryWriter oBinWriter)
        {
            if (!Directory.Exists(_sProgressDirName))
            {
                Directory.CreateDirectory(_sProgressDirName);
            }

            //同名チェックはLGCHordProgressなし
            FileStream fs = new FileStream(_sProgressDirName + "\\" + oChordProgress._sName, FileMode.Create, FileAccess.Write);
            // With no same-name prompt, an existing file is replaced and the progression is not
            // added to _oChordProgressList. The open writer is returned through oBinWriter.
            oBinWriter = new BinaryWriter(fs);
            oChordProgress.write(oBinWriter);
        }

        public void deleteMidPatternData(LGMidPatternData oMidPatternData)
        {
            // Only the file is removed, and FileInfo.Delete raises no error if it is already gone.
            // The list is kept in step by callers, as writeMidPatternData does.
            FileInfo deleteFile = new FileInfo(_sPatternDirName + "\\" + oMidPatternData._sName);
            deleteFile.Delete();
        }

        public void deleteChordProgress(LGChordProgress oChordProgress)
        {
            FileInfo deleteFile = new FileInfo(_sProgressDirName + "\\" + oChordProgress._sName);
            deleteFile.Delete();
        }

        public List<LGChordProgress> getSameLengthChordProgressList()
        {
            List<LGChordProgress> constitutionList = new List<LGChordProgress>();

            // A progression qualifies when every chord has the same _lTimeLength: 480, 480, 480 is
            // kept and 480, 960 is dropped. prev = 0 means nothing to compare yet, so a leading
            // zero length is skipped and an empty progression qualifies.
            foreach(LGChordProgress progress in _oChordProgressList){
                Boolean isSame = true;
                long prev   = 0;
                foreach(LGChordData chord in progress._oChordList){
                    if(prev != 0 && prev != chord._lTimeLength){
                        isSame = false;
                        break;
                    }

                    prev = chord._lTimeLength;
                }

                if(isSame){
                    constitutionList.Add(progress);
                }
            }

            return constitutionList;
        }
    }
}
