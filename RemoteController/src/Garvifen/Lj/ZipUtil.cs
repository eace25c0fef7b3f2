using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;


namespace Garvifen.Lj
{
    public static class ZipUtil
    {
        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="inputFolderPath">要压缩的文件夹路径（绝对路径）</param>
        /// <param name="outputPathAndFile">压缩文件名（保存在要压缩的文件夹中）</param>
        /// <param name="password">压缩密码，不设密码时请传入空字符串</param>
        public static void ZipFiles(string inputFolderPath,
            string outputPathAndFile, string password)
        {
            //要压缩的文件列表
            ArrayList filenames = GenerateFileList(inputFolderPath);
            //压缩文件目录        
            int TrimLength = (Directory.GetParent(inputFolderPath)).ToString().Length;
            TrimLength += 1;

            // The archive is created inside the folder being zipped, after the file list is built,
            // so it is not included in itself.
            using (var zipStream = new ZipOutputStream(File.Create(inputFolderPath+"\\"+outputPathAndFile)))
            {
                if (!string.IsNullOrEmpty(password))
                {
                    zipStream.Password = password;
                }
                zipStream.SetLevel(9);
                foreach (string file in filenames)
                {
                    var zipEntry = new ZipEntry(file.Remove(0, TrimLength));
                    zipStream.PutNextEntry(zipEntry);
                    // Marker entries ending in "/" stand for empty folders and get no data.
                    if (!file.EndsWith("/"))
                    {
                        var fs = File.OpenRead(file);
                        // The whole file is read into memory, and a single Read call is trusted to
                        // fill the buffer.
                        var buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        zipStream.Write(buffer, 0, buffer.Length);
                        fs.Close();
                    }
                }
                zipStream.Finish();
                zipStream.Close();
            }
        }

        /// <summary>
        /// 生成要压缩的文件路径集合
        /// </summary>
        /// <param name="Dir">要压缩的文件夹路径</param>
        private static ArrayList GenerateFileList(string Dir)
        {
            var fileList = new ArrayList();
            bool empty = true;
            foreach (string file in Directory.GetFiles(Dir))//添加文件列表
            {
                fileList.Add(file);
                empty = false;
            }

            // Only folders with no files and no subfolders get a marker, so empty folders are
            // kept.
            if (empty && Directory.GetDirectories(Dir).Length == 0)
            {
                fileList.Add(Dir + "/");
            }
            foreach (string dirs in Directory.GetDirectories(Dir))//添加文件夹列表
            {
                foreach (object obj in GenerateFileList(dirs))
                {
                    fileList.Add(obj);
                }
            }
            return fileList;
        }

        /// <summary>
        /// 解压文件包
        /// </summary>
        /// <param name="zipPathAndFile">要解压的文件路径（绝对路径）</param>
        /// <param name="outputFolder">解压文件输出路径</param>
        /// <param name="password">解压密码，无密码时请传入空字符串</param>
        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            var s = new ZipInputStream(File.OpenRead(zipPathAndFile));
            // A null or empty password leaves the archive unencrypted.
            if (password != null && password != string.Empty)
            {
                s.Password = password;
            }
            ZipEntry theEntry;
            string directoryName = string.Empty;
            string fileName = string.Empty;
            while ((theEntry = s.GetNextEntry()) != null)
            {
                directoryName = outputFolder;
                fileName = Path.GetFileName(theEntry.Name);


                //生成解压目录
                if (directoryName != "")
                {
                    Directory.CreateDirectory(directoryName);
                }

                // Folder entries and any name containing ".ini" are skipped.
                if (fileName != string.Empty && theEntry.Name.IndexOf(".ini") < 0)
                {
                    string fileNameToUnZip = (directoryName + "\\" + theEntry.Name).Replace(@"\ ", @"\");
                    string baseFullPath = Path.GetFullPath(directoryName + "\\").TrimEnd('\\') + "\\";
                    string fullFileNameToUnZip = Path.GetFullPath(fileNameToUnZip);
                    // Entries that resolve outside the output folder, for example "..\x", throw.
                    // Entries extracted before that stay on disk.
                    if (!fullFileNameToUnZip.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("Zip entry is outside of the target directory: " + theEntry.Name);
                    }
                    string directoryNameToUnZip = Path.GetDirectoryName(fileNameToUnZip);
                    if (!Directory.Exists(directoryNameToUnZip))
                    {
                        Directory.CreateDirectory(directoryNameToUnZip);
                    }
                    FileStream streamWriter = File.Create(fileNameToUnZip);
                    int size = 2048;
                    var data = new byte[2048];
                    while (true)
                    {
                        // Copies in 2048-byte blocks until Read returns 0, the end of the entry.
                        size = s.Read(data, 0, data.Length);

                        if (size > 0)
                        {
                            streamWriter.Write(data, 0, size);
                        }
                        else break;
                    }
                    streamWriter.Close();
                }
            }
            s.Close();
            // The zip is deleted only after every entry has been extracted without error.
            if(deleteZipFile) File.Delete(zipPathAndFile);
        }

    }
}
