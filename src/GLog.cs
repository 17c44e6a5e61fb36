using UnityEngine;
using System.Diagnostics;

public class GLog 
{
	public static bool debug = false;
	public static bool console = true;
	public static void Log(string message)
	{
        StackTrace st = new StackTrace();
#if UNITY_STANDALONE_OSX
		if(debug)
		{
			if(console)
			{
		
				UnityEngine.Debug.Log(message+"\n"+st.ToString()+"\n");
			}
			else 
				WriteInFile(System.DateTime.Now.ToString()+"\n"+message+"\n"+st.ToString()+"\n");
		}
#elif UNITY_EDITOR || UNITY_ANDROID || UNITY_IOS
        if(debug)
            if(console)
                UnityEngine.Debug.Log (message + "\n" +st.ToString()+"\n");
            else 
                WriteInFile(System.DateTime.Now.ToString()+"\n"+message+"\n"+st.ToString()+"\n");
#endif
    }
    static void WriteInFile(string message)
    {
        string filePath = Application.persistentDataPath + "/HuntingAotearoaGLog.log";
        IO io = IO.Create();
        if (!io.Exists(filePath))
        {
            io.Write(message, filePath);
        }
        else
        {
            io.Append(message, filePath);
        }
    }
}
