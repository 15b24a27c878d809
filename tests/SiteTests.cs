using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace e_pollingApp.Tests
{
    // Uses the site that ./serve.sh test serves, as a user would, and reads its database file.
    public class SiteTests
    {
        static readonly HttpClient client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };

        static string Get(string path)
        {
            return client.GetStringAsync(path).Result;
        }

        static string Post(string path, params string[] namesAndValues)
        {
            var form = Enumerable.Range(0, namesAndValues.Length / 2)
                .Select(i => new KeyValuePair<string, string>(namesAndValues[2 * i], namesAndValues[2 * i + 1]));
            return client.PostAsync(path, new FormUrlEncodedContent(form)).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }

        static string Sql(string query)
        {
            var database = AppDomain.CurrentDomain.BaseDirectory + "/../../../../src/App_Data/Records.db";
            var sqlite = Process.Start(new ProcessStartInfo("sqlite3", database + " \"" + query + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
            return sqlite.StandardOutput.ReadToEnd().Trim();
        }

        [Fact]
        public void HomeAboutUsAndPollIndexOpen()
        {
            Assert.Contains("/Home/aboutUs", Get(""));
            Assert.Contains("About us", Get("Home/aboutUs"));
            Assert.Contains("Polls", Get("Poll/Index"));
        }

        [Fact]
        public void ContactMessageIsStored()
        {
            string message = Guid.NewGuid().ToString();
            Post("Home/contact", "Name", "Ann", "Email", "ann@example.org", "Message", message);
            Assert.Equal("Ann|ann@example.org", Sql("SELECT Name, Email FROM ContactUS WHERE Message = '" + message + "'"));
        }

        [Fact]
        public void AdminLogsInWithTheRightPasswordOnlyAndOut()
        {
            Assert.Contains("Admin login", Post("Home/validateAdmin", "Name", "admin", "Password", "wrong", "Confirm_password", "wrong"));
            Assert.Contains("Admin admin", Post("Home/validateAdmin", "Name", "admin", "Password", "admin", "Confirm_password", "admin"));
            Assert.Contains("/Home/aboutUs", Get("Home/logout"));
            Assert.DoesNotContain("Admin admin", Get("Home/admin"));
        }
    }
}
