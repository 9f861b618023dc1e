/*
 * Wraps FtpWebRequest calls for an update process: each public operation opens one request with
 * the stored login and timeout, returns success as a bool, and on failure logs through
 * ClassDefine.WriteUpdateLog and keeps the exception text in LastMessage. Upload, Download,
 * DeleteFile and GetFileSize take paths relative to the server root, while ListFile, ListDirectory
 * and the directory commands take full URIs, which callers can build from RootPath. SetFTPModel
 * picks the model folder that Lock, Unlock and IsLocking use, and those three coordinate through
 * an empty marker file in that folder. Transfers report progress on a 0–1000 scale through
 * ProgressView and poll CheckCancel before each 2048-byte chunk.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;

namespace UpdateCommon
{
    public class ClassUpdateFTP
    {
        /// <summary>
        /// Server host as given; it is used only to rebuild m_szFTP_ROOT.
        /// </summary>
        private string m_szFTP_IP = "";
        private string m_szFTP_ROOT = "";
        /// <summary>
        /// Model folder relative to the root, ending in a slash, or empty until SetFTPModel is
        /// called; only the lock-file methods read it.
        /// </summary>
        private string m_szFTP_URL = "";
        /// <summary>
        /// Text of the most recent caught exception; successful calls leave it unchanged, so it may
        /// describe an older failure.
        /// </summary>
        private string m_szLastMessage = "";

        private string m_szLoginID = "";
        private string m_szLoginPW = "";

        /// <summary>
        /// Request timeout in milliseconds, applied to every request; it stays 5000 unless
        /// SetTimeout changes it.
        /// </summary>
        private int m_nTimeout = 5000;

        /// <summary>
        /// Called with fVisible true and a maximum of 1000 when a transfer starts and after each
        /// chunk, then once with false, 0, 0 when the transfer ends, whether or not it succeeded.
        /// </summary>
        public delegate void DisplayProgress(string szFileName, bool fVisible, int nMaxValue, int nCurValue);
        /// <summary>
        /// Return true to abort a running transfer; it is polled once before every chunk read.
        /// </summary>
        public delegate bool CheckCancelProcess();

        public DisplayProgress ProgressView;
        public CheckCancelProcess CheckCancel;

        public string RootPath
        {
            get { return m_szFTP_ROOT; }
        }

        public string LastMessage
        {
            get { return m_szLastMessage; }
        }

        /// <summary>
        /// Sets the root from the host alone; the model folder stays empty, so lock-file paths sit
        /// directly under the root until SetFTPModel is called.
        /// </summary>
        public ClassUpdateFTP(string szServerIP, string szLoginID, string szLoginPW)
        {
            m_szFTP_IP = szServerIP;

            m_szLoginID = szLoginID;
            m_szLoginPW = szLoginPW;

            m_szFTP_ROOT = "ftp://" + m_szFTP_IP + "/";
        }

        /// <summary>
        /// Takes milliseconds and affects only requests created after the call.
        /// </summary>
        public void SetTimeout(int nTimeout)
        {
            m_nTimeout = nTimeout;
        }

        public void SetFTPModel(string szServerIP, string szFTP_Path)
        {
            m_szFTP_IP = szServerIP;
            m_szFTP_ROOT = "ftp://" + m_szFTP_IP + "/";
            m_szFTP_URL = szFTP_Path + "/";
        }

        /// <summary>
        /// Lists the exact lock-file path, so a non-empty result means the marker exists and the
        /// folder is locked. A failed listing, for example for a missing file, counts as unlocked.
        /// </summary>
        public bool IsLocking()
        {
            Collection<String> szFileList = new Collection<String>();

            if (ListFile(m_szFTP_ROOT + m_szFTP_URL + ClassDefine.LOCK_FILE_NAME, ref szFileList))
            {
                if (szFileList.Count > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the detailed listing and keeps the last space-separated column of each line whose
        /// first character is 'd', the directory flag in Unix-style listings. The list is cleared
        /// first, so earlier contents never survive the call.
        /// </summary>
        public bool ListDirectory(string szRootPath, ref Collection<string> szDirectoryList)
        {
            bool result = false;
            szDirectoryList.Clear();

            StreamReader streamReader = null;

            try
            {
                FtpWebRequest ftpRequest;

                ftpRequest = (FtpWebRequest)WebRequest.Create(szRootPath);
                ftpRequest.Timeout = m_nTimeout;
                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                ftpRequest.Credentials = new NetworkCredential(m_szLoginID, m_szLoginPW);

                FtpWebResponse ftpresponse = (FtpWebResponse)ftpRequest.GetResponse();
                streamReader = new StreamReader(ftpresponse.GetResponseStream());
                char[] c = { ' ' };
                // Lines are read until the end of the stream, however the listing arrives.
                string szLine;
                while ((szLine = streamReader.ReadLine()) != null)
                {
                    // Example: a line whose first column is drwxr-xr-x and whose last column is M1
                    // adds M1; lines starting with '-', which are files, are skipped.
                    string[] cols = szLine.Split(c);
                    if (cols[0].Substring(0, 1) == "d")
                    {
                        szDirectoryList.Add(cols[cols.Length - 1]);
                    }
                }

                result = true;
            }
            catch (UriFormatException exUri)
            {
                ClassDefine.WriteUpdateLog("FTP", "List Get Error : " + exUri.Message);
                m_szLastMessage = exUri.Message;
            }
            catch (WebException exWeb)
            {
                ClassDefine.WriteUpdateLog("FTP", "List Get Error : " + exWeb.Message);
                m_szLastMessage = exWeb.Message;
            }
            finally
            {
                if (streamReader != null)
                    streamReader.Close();
            }

            return result;
        }

        /// <summary>
        /// Succeeds as soon as the server answers a plain listing of its root with the stored
        /// login; the listing itself is never read. Unlike the other requests, this one also limits
        /// stream reads and writes with the timeout.
        /// </summary>
        public bool CheckFTPServer(string szServerIP)
        {
            bool result = false;

            StreamReader streamReader = null;

            try
            {
                FtpWebRequest ftpRequest;

                ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + szServerIP + "/");
                ftpRequest.ReadWriteTimeout = m_nTimeout;
                ftpRequest.Timeout = m_nTimeout;
                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;
                ftpRequest.Credentials = new NetworkCredential(m_szLoginID, m_szLoginPW);


                FtpWebResponse ftpresponse = (FtpWebResponse)ftpRequest.GetResponse();
                streamReader = new StreamReader(ftpresponse.GetResponseStream());
                result = true;
            }
            catch (UriFormatException exUri)
            {
                ClassDefine.WriteUpdateLog("FTP", "Connect Check Error : " + exUri.Message);
                m_szLastMessage = exUri.Message;
            }
            catch (WebException exWeb)
            {
                ClassDefine.WriteUpdateLog("FTP", "Connect Check Error : " + exWeb.Message);
                m_szLastMessage = exWeb.Message;
            }
            finally
            {
                if (streamReader != null)
                    streamReader.Close();
            }

            return result;
        }

        /// <summary>
        /// Uses the name-only listing and adds each returned line unchanged. The caller supplies
        /// the full URI, which may name a folder or, as in IsLocking, a single file.
        /// </summary>
        public bool ListFile(string szListName, ref Collection<string> szFileList)
        {
            bool result = false;
            szFileList.Clear();

            StreamReader streamReader = null;

            try
            {
                FtpWebRequest ftpRequest;

                ftpRequest = (FtpWebRequest)WebRequest.Create(szListName);
                ftpRequest.Timeout = m_nTimeout;
                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;
                ftpRequest.Credentials = new NetworkCredential(m_szLoginID, m_szLoginPW);

                FtpWebResponse ftpresponse = (FtpWebResponse)ftpRequest.GetResponse();
                streamReader = new StreamReader(ftpresponse.GetResponseStream());

                // Lines are read until the end of the stream, however the listing arrives.
                string szLine;
                while ((szLine = streamReader.ReadLine()) != null)
                {
                    szFileList.Add(szLine);
                }

                result = true;
            }
            catch (UriFormatException exUri)
            {
                ClassDefine.WriteUpdateLog("FTP", "List Get Error : " + exUri.Message);
                m_szLastMessage = exUri.Message;
            }
            catch (WebException exWeb)
            {
                ClassDefine.WriteUpdateLog("FTP", "List Get Error : " + exWeb.Message);
                m_szLastMessage = exWeb.Message;
            }
            finally
            {
                if (streamReader != null)
                    streamReader.Close();
            }

            return result;
        }

        /// <summary>
        /// "MKD", "RMD" and "RENAME" equal the WebRequestMethods.Ftp values for making, removing
        /// and renaming a directory, which lets SendFTPCommand compare against them.
        /// </summary>
        public bool CreateDirectory(string szDirectory)
        {
            return SendFTPCommand("MKD", szDirectory, "");
        }

        public bool RemoveDirectory(string szDirectory)
        {
            return SendFTPCommand("RMD", szDirectory, "");
        }

        /// <summary>
        /// szDirectory is a full URI; szNewName becomes the rename target.
        /// </summary>
        public bool RenameDirectory(string szDirectory, string szNewName)
        {
            return SendFTPCommand("RENAME", szDirectory, szNewName);
        }

        /// <summary>
        /// Sends one request whose Method is szCommand to the full URI szDirectory. The response
        /// stream is opened and closed only to complete the exchange. Any exception, including a
        /// malformed URI rejected by new Uri, becomes a false result.
        /// </summary>
        private bool SendFTPCommand(string szCommand, string szDirectory, string szNewName)
        {
            bool result = false;

            FtpWebResponse response = null;

            try
            {
                // FTP 서버 URI, username, password
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri(szDirectory));
                ftpRequest.Timeout = m_nTimeout;
                ftpRequest.Method = szCommand;
                ftpRequest.Credentials = new NetworkCredential(m_szLoginID, m_szLoginPW);
                ftpRequest.Proxy = null;

                // Only the rename request uses RenameTo; for MKD and RMD, szNewName is ignored.
                if (szCommand == WebRequestMethods.Ftp.Rename)
                {
                    // Upload 및 Download 요청의 UseBinary 는 기본적으로 True 이나, 수동설정 시 False로 바뀔 수 있기 때문에 명시적으로 True 설정
                    ftpRequest.UseBinary = true;
                    ftpRequest.RenameTo = szNewName;
                }
                
                response = (FtpWebResponse)ftpRequest.GetResponse();
                Stream responseStream = response.GetResponseStream();
                responseStream.Close();

                result = true;
            }
            catch (Exception ex)
            {
                ClassDefine.WriteUpdateLog("FTP", szCommand + " Error : " + ex.Message);
                m_szLastMessage = ex.Message;
            }
            finally
            {
                if (response != null)
                    response.Close();
            }

            return result;
        }

        /// <summary>
        /// szFileName is relative to the root. An empty szUploadFile uploads a zero-byte file,
        /// which is how Lock creates its marker.
        /// </summary>
        public bool Upload(string szUploadFile, string szFileName)
        {
            long nFileSize = 0;

            // The local size is read only when progress is shown, because its only use is as the
            // divisor of the progress value.
            if (ProgressView != null && szUploadFile != "")
            {
                FileInfo fileInfo = new FileInfo(szUploadFile);
                nFileSize = fileInfo.Length;

                ProgressView(szUploadFile, true, 1000, 0);
            }

            bool result = false;

            Stream requestStream = null;
            FileStream fileStream = null;
            FtpWebResponse response = null;

            try
            {
                // FTP 서버 URI (주소), FTP 방식 설정, username, password를 인자로 Request 생성
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(m_szFTP_ROOT + szFileName);
                ftpRequest.Timeout = m_nTimeout;
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
                ftpRequest.Credentials = new NetworkCredential(m_szLoginID, m_szLoginPW);
                ftpRequest.Proxy = null;

                // Request 스트림 얻기
                requestStream = ftpRequest.GetRequestStream();

                if (szUploadFile != "")
                {
                    // 서버로 보낼 파일 연결
                    fileStream = File.Open(szUploadFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                    // 버퍼 읽기
                    byte[] buffer = new byte[2048];

                    // 사이즈 초기화
                    long lRead = 0;   
               
                    while (true)
                    {
                        // 취소 체크: a cancelled upload is a failed one.
                        if (CheckCancel != null)
                        {
                            if (CheckCancel()) throw new OperationCanceledException();
                        }

                        // 버퍼 사이즈 읽기
                        int readBytes = fileStream.Read(buffer, 0, buffer.Length);

                        // 마지막에 도달하면 스트림 닫기
                        if (readBytes == 0) break;

                        // Request 스트림 작성
                        requestStream.Write(buffer, 0, readBytes);

                        if (ProgressView != null && szUploadFile != "")
                        {
                            lRead += readBytes;

                            // Scales bytes sent to 0–1000: 4096 of 10000 bytes gives
                            // 4096*1000/10000 = 409. An empty local file breaks out on the first
                            // read, so the division by a zero size is never reached.
                            ProgressView(szUploadFile, true, 1000, (int)(lRead * 1000 / nFileSize));
                        }
                    }
                }
                else
                {
                    // 빈파일 만들기
                    byte[] buffer = new byte[0];

                    // Request 스트림 작성
                    requestStream.Write(buffer, 0, 0);
                }

                // Request 스트림 연결 종료
                requestStream.Close();

                // Get the result of the upload operation
                response = (FtpWebResponse)ftpRequest.GetResponse();

                // Reaching this line means the server accepted the data after the request stream
                // was closed. A cancellation or any I/O failure jumps to the catch instead, so a
                // partly sent file still returns false.
                result = true;
            }
            catch (Exception ex)
            {
                ClassDefine.WriteUpdateLog("FTP", "File Upload Error : " + ex.Message);
                m_szLastMessage = ex.Message;
            }
            finally
            {
                if (response != null)
                    response.Close();

                if (fileStream != null)
                    fileStream.Close();

                if (requestStream != null)
                    requestStream.Close();
            }

            // The progress view is hidden even after a failure or a cancellation.
            if (ProgressView != null)
                ProgressView(szUploadFile, false, 0, 0);

            return result;
        }

        /// <summary>
        /// szDownloadName is relative to the root; szFileName is the local target, which is created
        /// or overwritten. No Method is set, so the request uses FtpWebRequest's default, a file
        /// download.
        /// </summary>
        public bool Download(string szDownloadName, string szFileName)
        {
            long nFileSize = 0;

            // The size comes from a separate size request. If that request fails, the size is 0
            // and per-chunk progress is skipped, leaving the view at 0 until it is hidden.
            if (ProgressView != null)
            {
                nFileSize = GetFileSize(szDownloadName);

                ProgressView(szFileName, true, 1000, 0);
            }

            bool result = false;

            Stream responseStream = null;
            FileStream fileStream = null;
            StreamReader streamReader = null;

            try
            {
                // FTP 서버 URI (주소), FTP 방식 설정, username, password를 인자로 Request 생성
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(m_szFTP_ROOT + szDownloadName);
                ftpRequest.Timeout = m_nTimeout;
                ftpRequest.Credentials = new NetworkCredential(m_szLoginID, m_szLoginPW);

                FtpWebResponse responseFileDownload = (FtpWebResponse)ftpRequest.GetResponse();
                responseStream = responseFileDownload.GetResponseStream();

                string szServerFileName = Path.GetFileName(ftpRequest.RequestUri.AbsolutePath);
                // When the URI path has no file name, such as a folder path ending in a slash, the
                // response is only wrapped in a reader and nothing is written locally, yet the
                // call still returns true.
                if (szServerFileName.Length == 0)
                {
                    streamReader = new StreamReader(responseStream);
                }
                else
                {
                    // 서버에 있는 파일 복사 할 로컬 파일 생성
                    fileStream = File.Create(szFileName);

                    // 버퍼 읽기
                    byte[] buffer = new byte[2048];

                    // 사이즈 초기화
                    long lRead = 0;

                    while (true)
                    {
                        // 취소 체크: a cancelled download is a failed one.
                        if (CheckCancel != null)
                        {
                            if (CheckCancel()) throw new OperationCanceledException();
                        }

                        // 버퍼 사이즈 읽기
                        int readBytes = responseStream.Read(buffer, 0, buffer.Length);

                        // 마지막에 도달하면 스트림 닫기
                        if (readBytes == 0) break;

                        // 로컬 파일 작성
                        fileStream.Write(buffer, 0, readBytes);

                        if (ProgressView != null && nFileSize > 0)
                        {
                            lRead += readBytes;

                            // Same 0–1000 scale as Upload: 1024 of 2048 bytes gives 500.
                            ProgressView(szFileName, true, 1000, (int)(lRead * 1000 / nFileSize));
                        }
                    }
                }

                result = true;
            }
            catch (Exception ex)
            {
                ClassDefine.WriteUpdateLog("FTP", "File Download Error : " + ex.Message);
                m_szLastMessage = ex.Message;
            }
            finally
            {
                // Closing the reader also closes the response stream it wraps, so only one of the
                // two is closed.
                if (streamReader != null)
                    streamReader.Close();
                else
                    if (responseStream != null)
                        responseStream.Close();

                if (fileStream != null)
                    fileStream.Close();
            }

            if (ProgressView != null)
                ProgressView(szFileName, false, 0, 0);

            return result;
        }

        /// <summary>
        /// szFileName is relative to the root; a missing file or a malformed URI is logged and
        /// returns false.
        /// </summary>
        public bool DeleteFile(string szFileName)
        {
            bool result = false;

            FtpWebResponse response = null;

            try
            {
                // FTP 서버 URI, username, password
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri(m_szFTP_ROOT + szFileName));
                ftpRequest.Timeout = m_nTimeout;
                ftpRequest.Method = WebRequestMethods.Ftp.DeleteFile;
                ftpRequest.Credentials = new NetworkCredential(m_szLoginID, m_szLoginPW);
                ftpRequest.Proxy = null;
                // Upload 및 Download 요청의 UseBinary 는 기본적으로 True 이나, 수동설정 시 False로 바뀔 수 있기 때문에 명시적으로 True 설정
                ftpRequest.UseBinary = true;
                response = (FtpWebResponse)ftpRequest.GetResponse();
                Stream responseStream = response.GetResponseStream();
                responseStream.Close();

                result = true;
            }
            catch (Exception ex)
            {
                ClassDefine.WriteUpdateLog("FTP", "Delete File Error : " + ex.Message);
                m_szLastMessage = ex.Message;
            }
            finally
            {
                if (response != null)
                    response.Close();
            }

            return result;
        }

        /// <summary>
        /// Returns false when the marker already exists; otherwise returns the result of uploading
        /// the empty marker into the model folder.
        /// </summary>
        public bool Lock()
        {
            // A lock held by another client is not taken.
            if (IsLocking())
                return false;

            return Upload("", m_szFTP_URL + ClassDefine.LOCK_FILE_NAME);
        }

        /// <summary>
        /// Deletes the marker whichever client created it; returns false if the marker is missing
        /// or the delete fails.
        /// </summary>
        public bool Unlock()
        {
            return DeleteFile(m_szFTP_URL + ClassDefine.LOCK_FILE_NAME);
        }

        /// <summary>
        /// Returns the size in bytes reported by the server for a relative path, or 0 when the
        /// request fails; Download treats 0 as "no progress scaling".
        /// </summary>
        private long GetFileSize(String szFilename)
        {
            FtpWebRequest request;
            long lSize = 0;

            try
            {
                // FTP 서버 URI, username, password
                request = (FtpWebRequest)WebRequest.Create(new Uri(m_szFTP_ROOT + szFilename));
                request.Timeout = m_nTimeout;
                request.Method = WebRequestMethods.Ftp.GetFileSize;
                request.UseBinary = true;
                request.Credentials = new NetworkCredential(m_szLoginID, m_szLoginPW);

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                Stream ResponseStream = response.GetResponseStream();

                // The size is taken from the reply's ContentLength; the stream is opened and
                // closed only to finish the exchange.
                lSize = response.ContentLength;

                ResponseStream.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                ClassDefine.WriteUpdateLog("FTP", "Get File Size Error : " + ex.Message);
                m_szLastMessage = ex.Message;
            }

            return lSize;
        }
    }
}
