using UnityEngine;
using System.Collections;
#if !UNITY_WEBGL
using System.IO;
#endif

public class IO : MonoBehaviour {
    public static bool debug = false;
    public delegate void CopyComplete();
    public CopyComplete OnCopyComplete;

    public static IO Create()
    {
        GameObject go = new GameObject();
        go.name = "IO_" + go.GetInstanceID();
        return go.AddComponent<IO>();
    }

    public void Write(string text, string path)
    {
        if (debug)
            GLog.Log(path);
#if !UNITY_WEBGL
        File.WriteAllText(path, text);
#endif
    }

    public void Write(string path, byte[] data)
    {
        if (debug)
            GLog.Log(path);
#if !UNITY_WEBGL
		File.WriteAllBytes (path, data);
#endif
    }

    public void Append(string text, string path)
    {
#if !UNITY_WEBGL
        File.AppendAllText(path, text);
#endif
    }

    public string Read(string path)
    {
#if !UNITY_WEBGL
        return File.ReadAllText(path);
#else
        return "";
#endif
    }

    public byte[] ReadByte(string path)
    {
#if !UNITY_WEBGL
        return File.ReadAllBytes(path);
#else
        return null;
#endif
    }

    public bool Exists(string path)
    {
#if !UNITY_WEBGL
        bool exists = File.Exists(path);
        if (debug)
            GLog.Log("Exists " + path + " " + exists);
        return exists;
#else
        return false;
#endif
    }

    public void CopyFile(string sourcePath, string destinationPath)
    {
        if (debug)
            GLog.Log("Copy File :S :" + sourcePath + " D: " + destinationPath);
#if !UNITY_WEBGL
        Write(destinationPath, ReadByte(sourcePath));
#endif
    }

    public void MkDir(string path)
    {
        if (debug)
            GLog.Log("MkDir :" + path);
#if !UNITY_WEBGL
        Directory.CreateDirectory(path);
#endif
    }

    //Not multi thread for android
    public void CopyDir(string source, string destination)
    {
        if (debug)
            GLog.Log("Copy dir S :" + source + " D: " + destination);
        StartCoroutine(CopyCoroutine(source, destination));
    }

    IEnumerator CopyCoroutine(string source, string destination)
    {
#if !UNITY_WEBGL
        if (!Directory.Exists(destination))
        {
            MkDir(destination);
        }
        string[] files = Directory.GetFiles(source);
        for (int i = 0; i < files.Length; i++)
        {
            string[] fileNames = files[i].Split("/".ToCharArray());
            CopyFile(files[i], destination + "/" + fileNames[fileNames.Length - 1]);
        }
#endif
        if (OnCopyComplete != null)
            OnCopyComplete();
        yield return null;
    }

    public void Close()
    {
        Destroy(this.gameObject);
    }

	public void Delete(string path)
	{
#if !UNITY_WEBGL
		File.Delete (path);
#endif
	}
}
