/*
 * Writes timestamped lines to a log text file beside the app's data folder, and reads or writes
 * one-string files in that folder. All state is static. Open builds the file name from a prefix
 * and the current time, creates an auto-flushing writer, writes a header, and enables logging.
 * WriteLog appends a line only after a successful Open. Close releases the writer first and then
 * the stream.
 */
using UnityEngine;

using System;
using System.IO;
using System.Net;

namespace SRNet
{
	public class CLogFile : Singleton<CLogFile>
	{
		static bool				m_bLogWriteEnable	= false;	

		static FileStream		m_fs				= null;
		static StreamWriter		m_sw				= null;
		static String			m_szFileName		= null;

		/// <summary>
		/// Resets the static fields shared by every caller, so creating an instance turns logging
		/// off until the next Open.
		/// </summary>
		public CLogFile()
		{
			CLogFile.m_bLogWriteEnable	= false;				
			CLogFile.m_fs				= null;			
			CLogFile.m_sw				= null;			
		}

		static private Boolean Create(string filename)
		{
			try
			{
				string fullpath = pathForDocumentsFile(filename);
				// FileMode.Create truncates any existing file at the same path.
				m_fs = new FileStream(fullpath, FileMode.Create);
				m_sw = new StreamWriter(m_fs);
				m_sw.AutoFlush = true;
			}
			catch( Exception )
			{
				if( m_fs != null )
					m_fs.Close();
				if( m_sw != null )
					m_sw.Close();
				return false;
			}

			return true;
		}

		static public Boolean Open(String filename)
		{
			DateTime now = System.DateTime.Now;

			// The suffix has one-second resolution, so two Opens with the same prefix in one
			// second target the same file, and the second truncates it.
			filename = filename + now.ToString(@"_MMdd_HHmmss") + ".txt";
			String date = now.ToString(@"yyyy-MM-dd");

			m_szFileName = filename;

			lock( typeof ( CLogFile ) ) 
			{				
				if( Create(filename) )
				{
					m_bLogWriteEnable = true;
					
					String hostname = Dns.GetHostName();
					// Takes the first address DNS returns for the local host name; the header
					// lines are written only after logging is enabled.
					String myip = Dns.GetHostEntry(hostname).AddressList[0].ToString();

					Write("#DBTool:" + myip);
					Write("#LOGFILE:" + filename);
					Write("#DATE:" + date);
				}
				else
				{
					m_bLogWriteEnable = false;
				}
			}

			return m_bLogWriteEnable;
		}
		
		static public void Close()
		{
			if( m_sw != null)
			{
				m_sw.Close();
				m_sw = null;
			}

			if( m_fs != null)
			{
				m_fs.Close();
				m_fs = null;
			}
		}

		static private void Write(String szLog)
		{
			if( m_sw != null )
			{
				m_sw.WriteLine(szLog);
			}
		}
				
		static public void WriteLog(String szLog)
		{
			if( m_bLogWriteEnable == false )
			{
				return;
			}

			// 이시점에서의 시간을 읽어온다.
			DateTime now = System.DateTime.Now;

			String date = now.ToString(@" yyyy-MM-dd HH:mm:ss");
			// Millisecond is not zero-padded, so 7 ms is written as ".7" and 70 ms as ".70".
			String milliSecond = now.Millisecond.ToString();

			date = date + ( "." + milliSecond) + " : ";

			// 뒤집어 쒸어준다. MyStreamWriter를 다른 Thread에서 Access할때를 대비한다.
			lock( typeof ( CLogFile ) ) 
			{				
				// WriteLine adds its own line ending after this '\r'.
				szLog = szLog + '\r';
				Write(date + szLog);
			}
		}
		
		static public string pathForDocumentsFile(string filename)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// On iOS the path drops the last five characters of dataPath, then its last
				// segment, and then adds a Documents folder.
				string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
				path = path.Substring(0, path.LastIndexOf('/'));
				return Path.Combine(Path.Combine(path, "Documents"), filename);
			}
			else if ( Application.platform == RuntimePlatform.Android )
			{
				string path = Application.persistentDataPath;
				// On Android and on other platforms the file goes in the parent folder of the base
				// path.
				path = path.Substring(0, path.LastIndexOf('/'));
				
				return Path.Combine(path, filename);
			}

			else
			{
				string path = Application.dataPath;
				path = path.Substring(0, path.LastIndexOf('/'));
				
				return Path.Combine(path, filename);
			}
		}

		static public void writeStringToFile(string str, string filename)
		{
			string filePath = pathForDocumentsFile(filename);
			FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
			StreamWriter sw = new StreamWriter(fs);
			sw.WriteLine(str);
			sw.Close();
			fs.Close();
		}
		 
		static public string readStringFromFile(string filename)
		{
			string filePath = pathForDocumentsFile(filename);
			
			if (File.Exists(filePath))
			{
				FileStream	fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
				StreamReader		sr = new StreamReader(fs);
				string contents = null;
				// Only the first line is returned; a missing file gives null.
				contents = sr.ReadLine();
				sr.Close();
				fs.Close();
				
				return contents;
			}

			return null;
		}
	}
}
