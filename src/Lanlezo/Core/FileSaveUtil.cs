/*
 * Saves and loads text or raw bytes as files under persistentDataPath/save. The file name is
 * optionally Base64-encoded, and for text so is the content. A load finds and decodes a file only
 * when it is given the same flags that were used to save it. Both loaders return null rather than
 * throwing when the file does not exist.
 */
using System.IO;
using UnityEngine;

namespace Lanlezo.Core
{
    public static class FileSaveUtil
    {
        public static void Save(string fileName, string data, bool useEncodeFileName = true, bool useEncodeData = true)
        {
            if (useEncodeFileName)
            {
                fileName = fileName.EncodeToBase64();
            }
            
            if (useEncodeData)
            {
                data = data.EncodeToBase64();
            }

            // The folder is created on demand, so a first save works on a fresh install.
            string path = Application.persistentDataPath + "/save";

            if (false == Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // FileMode.Create truncates an existing file, so each save replaces the whole previous
            // content.
            FileStream stream = new FileStream(path + "/" + fileName, FileMode.Create);
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(data);
            writer.Flush();
            writer.Close();
            writer = null;
        }
        
        public static void SaveBytes(string fileName, byte[] data, bool useEncodeFileName = true)
        {
            if (useEncodeFileName)
            {
                fileName = fileName.EncodeToBase64();
            }

            string path = Application.persistentDataPath + "/save";

            if (false == Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            FileStream stream = new FileStream(path + "/" + fileName, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(stream);
            // Write(byte[]) stores the raw bytes with no length prefix, which is why LoadBytes
            // reads the full stream length back.
            writer.Write(data);
            writer.Flush();
            writer.Close();
            writer = null;
        }

        public static string Load(string fileName, bool useEncodeFileName = true, bool useEncodeData = true)
        {
            if (useEncodeFileName)
            {
                fileName = fileName.EncodeToBase64();
            }

            var path = Application.persistentDataPath + "/save/" + fileName;
            if (false == File.Exists(path))
            {
                // A missing file gives null, so callers must treat null as "nothing saved yet".
                return null;
            }

            var stream = new FileStream(path, FileMode.Open);
            var reader = new StreamReader(stream);
            var data = reader.ReadToEnd();
            reader.Close();

            if (useEncodeData)
            {
                // If the file was saved with useEncodeData false, decoding plain text here throws
                // a FormatException.
                data = data.DecodeFromBase64();
            }
            return data;
        }

        public static byte[] LoadBytes(string fileName, bool useEncodeFileName = true)
        {
            if (useEncodeFileName)
            {
                fileName = fileName.EncodeToBase64();
            }

            var path = Application.persistentDataPath + "/save/" + fileName;

            if (false == File.Exists(path))
            {
                return null;
            }

            var stream = new FileStream(path, FileMode.Open);
            var reader = new BinaryReader(stream);
            // The cast to int limits a single read to files under 2 GB.
            var data = reader.ReadBytes((int)stream.Length);
            reader.Close();

            return data;
        }
    }
}
