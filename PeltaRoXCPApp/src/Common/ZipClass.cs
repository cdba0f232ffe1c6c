using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// 压缩文件时根据质量需求选择不同的压缩算法
    /// 建议：考虑到兼容性，应选择用ZIP（压缩率较高,适合于需要大量文件的情况下）。
    /// </summary>
    class ZipClass
    {
        /// <summary>
        /// 把指定文件中的指定FileToZip用指定的算法压缩成指定名称的ZipedFile压缩包
        /// </summary>
        /// <param name="FileToZip">需要压缩的文件</param>
        /// <param name="ZipedFile">压缩完成的名称</param>
        /// <param name="CompressionLevel">压缩质量,0-9,9最佳,但处理时间最长</param>
        /// <param name="BlockSize">每次操作文件的大小,不要超过可用内存的大小</param>
        /// <returns></returns>
        /// 
        public static bool ZipFile(string FileToZip, string ZipedFile, int CompressionLevel, int BlockSize)
        {
            // A missing source file returns false before the output archive is created.
            if (!File.Exists(FileToZip))
            {
                return false;
            }

            bool result;
            
            //压缩文件
            FileStream ZipFile = new FileStream(FileToZip, FileMode.Open, FileAccess.Read);
            FileStream ZipedFiles = File.Create(ZipedFile);
            ZipOutputStream ZipStream = new ZipOutputStream(ZipedFiles);
            // The entry name is fixed, so the source file name is not kept in the archive.
            ZipEntry ZipEntry = new ZipEntry("ZippedFile");
            ZipStream.PutNextEntry(ZipEntry);
            ZipStream.SetLevel(CompressionLevel);
            byte[] buffer = new byte[BlockSize];
            // The first block is written outside the try, so a failure there is not caught here.
            int size = ZipFile.Read(buffer, 0, buffer.Length);
            ZipStream.Write(buffer, 0, size);
            try
            {
                // size counts the bytes read so far; the loop ends once it reaches the file
                // length.
                while (size < ZipFile.Length)
                {
                    int sizeRead = ZipFile.Read(buffer, 0, buffer.Length);
                    ZipStream.Write(buffer, 0, sizeRead);
                    size += sizeRead;
                }
                result = true;
            }
            catch (System.Exception)
            {
                result = false;
            }

            finally
            {
                ZipStream.Finish();
                ZipStream.Close();
                ZipFile.Close();
            }

            return result;
        }

        /// <summary>
        /// 压缩整个文件夹或压缩多个文件
        /// </summary>
        /// <param name="filenames">要压缩的文件夹也可以是单个文件</param>
        public static bool ZipFolder(string[] filenames, string ZipFilePath)
        {
            // Writes one entry per file, and Utility.GetAllFileNames expands folders into their
            // files.
            bool re;
            ZipOutputStream zipOutputStream=null;
            FileStream fileStreamIn=null;
            List<string> filenamesero = new List<string>();
            Utility.GetAllFileNames(filenames, filenamesero);
            try
            {
                zipOutputStream = new ZipOutputStream(File.Create(ZipFilePath)); 
                Crc32 crc32 = new Crc32();
                zipOutputStream.SetLevel(6);//压缩质量和压缩速度的平衡点
                foreach (string file in filenamesero)
                {
                    fileStreamIn = File.OpenRead(file);
                    // Each file is read into memory in one piece, so its whole size must fit in
                    // memory.
                    byte[] buffer = new byte[fileStreamIn.Length];
                    fileStreamIn.Read(buffer, 0, buffer.Length);
                    // The entry name is the file path with Path_SaveZipFolder removed, which keeps
                    // paths relative to that folder.
                    ZipEntry entry = new ZipEntry(file.Replace(Utility.Path_SaveZipFolder,""));
                    entry.DateTime = DateTime.Now;
                    entry.Size = fileStreamIn.Length;
                    fileStreamIn.Close();
                    // The CRC and Size are set before PutNextEntry so the entry header carries
                    // them.
                    crc32.Reset();
                    crc32.Update(buffer);
                    entry.Crc = crc32.Value;
                    zipOutputStream.PutNextEntry(entry);
                    zipOutputStream.Write(buffer, 0, buffer.Length);
                }
                zipOutputStream.Finish();
                zipOutputStream.Close();
                re = true;
            }
            catch (System.Exception)
            {
                re = false;
            }
            finally
            {
                if (fileStreamIn != null)
                {
                    fileStreamIn.Close();
                }
                // On success the stream is already finished and closed; it is finished and closed
                // again here, and also after a failure.
                if (zipOutputStream != null)
                {
                    zipOutputStream.Finish();
                    zipOutputStream.Close();
                }
            }
            return re;


        }
        /// <summary>
        /// Takes only the files at the top level of FolderPath, not those in subfolders.
        /// </summary>
        public static  bool ZipFolder(string FolderPath, string ZipFilePath)
        {
            string[] filenames = Directory.GetFiles(FolderPath);
            return ZipFolder(filenames , ZipFilePath);
        }
        /// <summary>
        /// 解压zip格式文件。
        /// </summary>
        /// <param name="sm">zip 格式文件流</param>
        /// <param name="FolderPath">解压出来的文件保存的路径</param>
        /// <returns>是否解压成功</returns>
     
        public static bool UnZipFile(Stream sm, string FolderPath)
        {
            bool re;
            ZipInputStream zipInputStream=null;
            FileStream fileStreamOut=null;
            try
            {
                zipInputStream = new ZipInputStream(sm);
                ZipEntry entry;
                // Path.GetDirectoryName(FolderPath) is the parent of FolderPath, so that parent is
                // created as well as FolderPath itself.
                while ((entry = zipInputStream.GetNextEntry()) != null)
                {
                    Directory.CreateDirectory(FolderPath);
                    string directoryName = Path.GetDirectoryName(FolderPath);
                    string fileName = Path.GetFileName(entry.Name);

                    // create directory 
                    Directory.CreateDirectory(directoryName);
                    // Entries whose names end in a directory have an empty file name and produce
                    // no file.
                    if (fileName != String.Empty)
                    {
                        string baseFullPath = Path.GetFullPath(FolderPath);
                        // FolderPath and the entry name are joined without a separator, so
                        // FolderPath must end with one. Entries that resolve outside FolderPath,
                        // for example through "..", are skipped.
                        string targetPath = Path.GetFullPath(FolderPath + entry.Name);
                        if (!targetPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                        fileStreamOut = File.Create(targetPath);
                        int size = 2048;
                        byte[] data = new byte[size];
                        while (true)
                        {
                            size = zipInputStream.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                fileStreamOut.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        fileStreamOut.Close();
                    }
                }
                zipInputStream.Close();
                re = true;
            }
            catch (System.Exception)
            {
                re = false;
            }
            finally
            {
                if (fileStreamOut != null)
                {
                    fileStreamOut.Close();
                }
                if ( zipInputStream!= null)
                {
                    zipInputStream.Close();
                }
            }
            return re;
        }

        public static bool UnZipFile(string ZipFilePath, string FolderPath)
        {
            // The file stream is closed by UnZipFile when it closes the ZipInputStream around it.
            FileStream fs = File.OpenRead(ZipFilePath);
            return ZipClass.UnZipFile(fs, FolderPath);
        }

        
    }
}
