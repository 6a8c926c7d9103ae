/*
 * Writes and reads whole text files in one call, closing the stream in a finally block whether or
 * not the operation throws.
 */
using System;
using System.Text;
using System.IO;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines functions helpfull for the different files that make up a Visual Studio project.
    /// </summary>
    public class VisualStudiohelper
    {
        public static void WriteFile(string path, string value)
        {
            // Passing false for append truncates any existing file, so each call replaces the
            // whole content.
            StreamWriter writer = new StreamWriter(path, false);
            try
            {
                writer.Write(value);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                writer.Close();
            }
        }

        public static string ReadFile(string path)
        {
            // The text is decoded as UTF-8, and an exception from ReadToEnd propagates after the
            // reader is closed.
            StreamReader reader = new StreamReader(path, Encoding.UTF8);
            string outputText = string.Empty;
            try
            {
                outputText = reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                reader.Close();
            }
            return (outputText);
        }
    }
}
