// Stand-in for the program's sign-in server, which is not rebuilt: a plain HTTP server on
// 127.0.0.1 that knows the accounts it is started with.
//   mono SignInServer.exe PORT VERSION NAME:PASSWORD [NAME:PASSWORD ...]
// /user/login answers a known name and password (form fields username, password) with a fresh
// token, level "0" and six details, anything else with an empty token; /User/getuserbytoken
// answers "1" for a token it gave out, else "0"; /Account/Token answers a line about the token
// it was sent; /User/getversion answers VERSION ("-" for no answer). Each request is logged.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

namespace SignInServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string version = args[1] == "-" ? "" : args[1];
            Dictionary<string, string> accounts = new Dictionary<string, string>();
            for (int i = 2; i < args.Length; i++)
            {
                string[] account = args[i].Split(new[] { ':' }, 2);
                accounts[account[0]] = account[1];
            }
            HashSet<string> tokens = new HashSet<string>();
            TcpListener listener = new TcpListener(IPAddress.Loopback, Convert.ToInt32(args[0]));
            listener.Start();
            Console.WriteLine("sign-in stand-in on 127.0.0.1:" + args[0]);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StringBuilder head = new StringBuilder();
                    while (!head.ToString().EndsWith("\r\n\r\n"))
                    {
                        int b = stream.ReadByte();
                        if (b < 0)
                        {
                            break;
                        }
                        head.Append((char)b);
                    }
                    string[] lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string[] requestLine = lines[0].Split(' ');
                    int length = 0;
                    foreach (string line in lines)
                    {
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        {
                            length = Convert.ToInt32(line.Substring(15).Trim());
                        }
                    }
                    byte[] data = new byte[length];
                    for (int done = 0; done < length;)
                    {
                        done += stream.Read(data, done, length - done);
                    }
                    string body = Encoding.UTF8.GetString(data);
                    NameValueCollection form = HttpUtility.ParseQueryString(body);
                    string path = requestLine.Length > 1 ? requestLine[1].Split('?')[0].ToLowerInvariant() : "";
                    string status = "200 OK";
                    string reply;
                    if (path == "/user/login")
                    {
                        string name = form["username"] ?? "";
                        string password;
                        string token = accounts.TryGetValue(name, out password) && password == form["password"] ? Guid.NewGuid().ToString("N") : "";
                        string details = "";
                        if (token != "")
                        {
                            details = name + ",0,-,-,-,-";
                            tokens.Add(token);
                        }
                        reply = "{\"details\":\"" + details + "\",\"token\":\"" + token + "\",\"level\":\"0\"}";
                    }
                    else if (path == "/user/getuserbytoken")
                    {
                        reply = tokens.Contains(form["token"] ?? "") ? "1" : "0";
                    }
                    else if (path == "/account/token")
                    {
                        reply = "token " + form["userToken"] + (tokens.Contains(form["userToken"] ?? "") ? " is known" : " is unknown");
                    }
                    else if (path == "/user/getversion")
                    {
                        reply = version;
                    }
                    else
                    {
                        status = "404 Not Found";
                        reply = "";
                    }
                    Console.WriteLine(lines[0] + " body=[" + body + "] -> " + status + " [" + reply + "]");
                    byte[] answer = Encoding.UTF8.GetBytes(reply);
                    byte[] answerHead = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(answerHead, 0, answerHead.Length);
                    stream.Write(answer, 0, answer.Length);
                }
            }
        }
    }
}
