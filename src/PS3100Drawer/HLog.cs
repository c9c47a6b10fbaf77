/*
 * Appends lines to a fixed log file, opening and closing it on each call; Append adds a local
 * timestamp and echoes to the console, while Write adds neither.
 */
using System;
using System.IO;

class HLog
{
  string sFileName = @"C:\POS\DwrStat.Dat";
	public HLog()
	{
	}

  public void Append(string s)
  {    
    using (StreamWriter w = File.AppendText(sFileName))
    {
      string sDate, sTime;
      // Both formats follow the current culture.
      sDate = DateTime.Now.ToShortDateString();
      sTime = DateTime.Now.ToShortTimeString();
      w.WriteLine(sDate + " " + sTime + " : " + s);
      Console.WriteLine(sDate + " " + sTime + " : " + s);
    }
  }

  public void Delete()
  {
    if (File.Exists(sFileName))
      File.Delete(sFileName);
  }

  public void Write(string s)
  {    
    using (StreamWriter w = File.AppendText(sFileName))
    {
      w.WriteLine(s);
    }
  }

}
