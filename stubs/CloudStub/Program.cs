// Stand-in for the cloud server's accesslogin.php, for runs and tests on this machine. It listens
// on 127.0.0.1, decodes a, b, c and d (user name, password, database, card number) with the
// program's own Gen, and answers "sid,surname,initials,idno,yes|no" from a students file when the
// login matches its own; the photo flag says whether <sid>.jpg is in the FTP photo folder.
// An unknown card or a wrong login gets "0".
// Usage: CloudStub.exe PORT USER PASSWORD DATABASE STUDENTS.csv PHOTOFOLDER
using ncSystem;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace CloudStub
{
    static class Program
    {
        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("cloud stand-in listening on port " + args[0]);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                if (ctx.Request.Url.AbsolutePath == "/accesslogin.php")
                {
                    byte[] body = Encoding.UTF8.GetBytes(answer(ctx.Request.QueryString, args));
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                    ctx.Response.StatusCode = 404;
                ctx.Response.Close();
            }
        }

        // A Base64 '+' arrives as a space once the query is decoded.
        static string decode(NameValueCollection query, string name)
        {
            return Gen.DecryptString((query[name] ?? "").Replace(' ', '+'), true);
        }

        static string answer(NameValueCollection query, string[] args)
        {
            try
            {
                if (decode(query, "a") != args[1] || decode(query, "b") != args[2] || decode(query, "c") != args[3])
                    return "0";
                string card = decode(query, "d");
                // students file: card,sid,surname,initials,idno
                string[] student = File.ReadLines(args[4]).Select(line => line.Split(','))
                    .FirstOrDefault(fields => fields.Length == 5 && fields[0] == card);
                if (student == null)
                    return "0";
                bool photo = File.Exists(Path.Combine(args[5], student[1] + ".jpg"));
                return string.Join(",", student.Skip(1)) + "," + (photo ? "yes" : "no");
            }
            catch (Exception)
            {
                return "0";
            }
        }
    }
}
