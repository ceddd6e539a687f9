// Stand-in for the profile server's survey endpoints and the sign-in page, which can't be had here: an HTTP listener on
// loopback that answers from CloudServer's accounts (each keeps its surveys: question → the account's answer). A client
// reaches it for the profile host through the identity SDK stand-in's setting HttpClientFactory.Hosts, so the client's
// URLs stay as written; a browser at the address a program's setting names. The sign-in page signs in the accounts of
// CloudServices/accounts.txt beside the stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Web;
using TechSmith.CloudServices.Api.OAuth;

namespace TechSmith.CloudServices.Api
{
    public static class ProfileServer
    {
        [DataContract]
        class Answer
        {
            [DataMember(Name = "questionText")] public string Question;
            [DataMember(Name = "answerText")] public string Text;
        }

        [DataContract]
        class Survey
        {
            [DataMember(Name = "surveyId")] public string Id;
            [DataMember(Name = "surveyResponses")] public List<Answer> Answers;
        }

        static readonly Dictionary<string, string[]> logins = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Starts answering at the address given or on a free loopback port; returns the address to name for the profile host.</summary>
        public static Uri Start(string address = null)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var uri = new Uri(address ?? "http://" + free.LocalEndpoint + "/");
            free.Stop();
            // account <email> <password> <id> <display name>
            foreach (var line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CloudServices", "accounts.txt")))
            {
                var f = line.Split(new[] { ' ' }, 5);
                if (f.Length < 5 || f[0] != "account") continue;
                CloudServer.AddAccount(f[3], f[4], f[1]);
                lock (logins) logins[f[1]] = new[] { f[2], f[3] };
            }
            var listener = new HttpListener();
            listener.Prefixes.Add(uri.AbsoluteUri);
            listener.Start();
            new Thread(() => { while (true) Serve(listener.GetContext()); }) { IsBackground = true }.Start();
            return uri;
        }

        // GET api/v1/survey/{survey}/{techSmithId}: the account's survey; POST api/v1/survey/{survey}: an answer to it.
        static void Serve(HttpListenerContext context)
        {
            var response = context.Response;
            if (context.Request.Url.AbsolutePath == "/connect/authorize") SignIn(context.Request, response);
            else try
            {
                var account = CloudServer.AuthorizeBearer((context.Request.Headers["Authorization"] ?? "").Split(' ').Last());
                var path = context.Request.Url.AbsolutePath.Split('/').Select(Uri.UnescapeDataString).ToArray();
                var post = context.Request.HttpMethod == "POST";
                if (path.Length != (post ? 5 : 6) || string.Join("/", path, 1, 3) != "api/v1/survey") response.StatusCode = 404;
                else if (!post && path[5] != account.TechSmithId) response.StatusCode = 403;
                else lock (account.Surveys)
                {
                    if (!account.Surveys.TryGetValue(path[4], out var survey)) account.Surveys[path[4]] = survey = new Dictionary<string, string>();
                    if (post)
                    {
                        var answer = (Answer)new DataContractJsonSerializer(typeof(Answer)).ReadObject(context.Request.InputStream);
                        survey[answer.Question] = answer.Text;
                    }
                    else using (var json = new MemoryStream())
                    {
                        var answers = survey.Select(q => new Answer { Question = q.Key, Text = q.Value }).ToList();
                        new DataContractJsonSerializer(typeof(Survey)).WriteObject(json, new Survey { Id = path[4], Answers = answers });
                        response.ContentType = "application/json";
                        response.ContentLength64 = json.Length;
                        json.WriteTo(response.OutputStream);
                    }
                }
            }
            catch (AuthenticationFailedException) { response.StatusCode = 401; }
            response.Close();
        }

        // GET connect/authorize: the form; its POST sends the browser to the request's redirect_uri with a code issued to
        // the account, or with error=access_denied on an unknown email or a wrong password.
        static void SignIn(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (request.HttpMethod == "POST")
            {
                var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
                string[] login;
                lock (logins) logins.TryGetValue(form["email"] ?? "", out login);
                var known = login != null && login[0] == form["password"];
                response.Redirect(request.QueryString["redirect_uri"] + "?" + (known ? "code=" + CloudServer.IssueAuthCode(login[1]) : "error=access_denied"));
                return;
            }
            var page = System.Text.Encoding.UTF8.GetBytes("<html><body><form method=\"post\">Email <input name=\"email\"> Password "
                + "<input name=\"password\" type=\"password\"> <input type=\"submit\" value=\"Sign in\"></form></body></html>");
            response.ContentType = "text/html; charset=utf-8";
            response.OutputStream.Write(page, 0, page.Length);
        }
    }
}
