/*
 * Serves an HTML page as a CGI response: it reads the query string as bare hex pairs, turns them
 * into text, HTML-encodes that text, and writes each template line with the text in place of the
 * fixed placeholder.
 */
using System;
using System.IO;
using System.Text;
using System.Web;

namespace ConsoleApp3
{
    class Program
    {

        static void Main(string[] args)
        {
            Console.WriteLine("Content-type: text/html\n\n");
            Console.WriteLine("<!DOCTYPE html><html lang = 'ja'>");
            Console.WriteLine("<head><meta charset = 'UTF-8'>");


            using (var sr = new StreamReader(@"V:\jobmail\m\nn.txt"))
            {
                const string placeholder = "大阪市";
                string line = "";
                string hatu = "";
                string basyo = Environment.GetEnvironmentVariable("QUERY_STRING");
                var len = basyo.Length;
                if (len > 1)
                {
                    // Each two characters become one percent escape: for example, "e5a4" gives
                    // "%e5", and then the loop adds "%a4". An odd trailing character is dropped,
                    // and a query shorter than two characters leaves the text empty.
                    hatu = "%" + basyo.Substring(0, 2);
                    while ((len > 3))
                    {
                        basyo = basyo.Substring(2);
                        line = basyo.Substring(0, 2);
                        hatu = hatu + "%" + line;

                        len = basyo.Length;
                        Console.WriteLine($"<!--{System.Net.WebUtility.HtmlEncode(basyo)}-->");
                        
                        
                    }
                    
                }
                hatu = System.Net.WebUtility.HtmlEncode(Uri.UnescapeDataString(hatu));
                Console.WriteLine($"<!--{hatu}-->");
                
                while ((line = sr.ReadLine()) != null)
                {
                    Console.WriteLine(line.Replace(placeholder, hatu));
                }

            }
        }
    }
}
