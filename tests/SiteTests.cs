using System;
using System.Diagnostics;
using System.Net.Http;
using Xunit;

namespace e_pollingApp.Tests
{
    public class SiteTests
    {
        /// <summary>
        /// The default handler keeps cookies, so the session that LogIn opens carries into later
        /// requests until Home/logout.
        /// </summary>
        static readonly HttpClient client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };

        static string Get(string path)
        {
            // Blocks until the body arrives; a failing status surfaces as an exception wrapped by
            // Result.
            return client.GetStringAsync(path).Result;
        }

        /// <summary>
        /// Takes names and values in turn, so Post(p, "a", "1", "b", "2") sends a=1 and b=2; an odd
        /// count throws for the missing last value.
        /// </summary>
        static string Post(string path, params string[] namesAndValues)
        {
            var form = new MultipartFormDataContent();
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                var value = new StringContent(namesAndValues[i + 1]);
                // A picture is sent as a file whose name and content are both the given text,
                // which is why fetching Files/x.png later returns "x.png".
                if (namesAndValues[i] == "picture")
                    form.Add(value, "picture", namesAndValues[i + 1]);
                else
                    form.Add(value, namesAndValues[i]);
            }
            return client.PostAsync(path, form).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }

        static string Sql(string query)
        {
            // The database path is relative to the test's working directory, and the query sits
            // inside double quotes, so it must not contain any itself.
            var sqlite = Process.Start(new ProcessStartInfo("sqlite3", "../../../../src/App_Data/Records.db \"" + query + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
            // sqlite3 joins each row's columns with | on one line, so a one-row result compares as
            // "a|b|c".
            return sqlite.StandardOutput.ReadToEnd().Trim();
        }

        static string LogIn(string password)
        {
            // Sends the same password as both Password and Confirm_password.
            return Post("Home/validateAdmin", "Name", "admin", "Password", password, "Confirm_password", password);
        }

        static string NewPoll()
        {
            string text = "poll" + Guid.NewGuid().ToString("N");
            // Logs in each time, so a poll can still be added after another test has logged out.
            LogIn("admin");
            Post("Poll/add", "poll", text, "picture", text + ".png");
            return text;
        }

        static string PollId(string text)
        {
            // Gives the Id as text, or an empty string when no row matches.
            return Sql("SELECT Id FROM poll WHERE poll1 = '" + text + "'");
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
            Get("Home/contact");
            Assert.Equal("Ann|ann@example.org|" + message, Sql("SELECT Name, Email, Message FROM ContactUS ORDER BY Id DESC LIMIT 1"));
        }

        [Fact]
        public void AdminLogsInWithTheRightPasswordOnlyAndOut()
        {
            Assert.Contains("Admin login", LogIn("wrong"));
            Assert.Contains("Admin admin", LogIn("admin"));
            Assert.Contains("/Home/aboutUs", Get("Home/logout"));
            Assert.Contains("Admin login", Get("Home/admin"));
            Assert.Contains("Admin login", Post("Poll/Save", "date", "2030-01-31"));
        }

        [Fact]
        public void PollsAreSavedOnceWithTheirPicturesAndClosingDate()
        {
            string first = NewPoll(), second = NewPoll();
            string polls = Post("Poll/Save", "date", "2030-01-31");
            Assert.Contains(second + " <img src=\"/Files/" + second + ".png\"", polls);
            Assert.Equal(second + ".png", Get("Files/" + second + ".png"));
            // startDate is today at midnight and endDate is the posted day, for example 2030-01-31
            // 00:00:00.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00|2030-01-31 00:00:00", Sql("SELECT startDate, endDate FROM DateInfo ORDER BY Id DESC LIMIT 1"));
            string third = NewPoll();
            Post("Poll/Save", "date", "2030-01-31");
            // The first Save stored first and the second stored third; a count of 2 shows that
            // first wasn't stored twice.
            Assert.Equal("2", Sql("SELECT COUNT(*) FROM poll WHERE poll1 IN ('" + first + "', '" + third + "')"));
        }

        [Fact]
        public void PollIsEditedWithANewPictureThenDeleted()
        {
            string text = NewPoll();
            Post("Poll/Save", "date", "2030-01-31");
            string id = PollId(text), edited = "edited" + text;
            // A .txt picture sent with the old path in Pimg leaves the old image shown.
            Post("Poll/edit", "Id", id, "poll1", edited, "Pimg", "/Files/" + text + ".png", "picture", edited + ".txt");
            Assert.Contains(edited + " <img src=\"/Files/" + text + ".png\"", Get("Poll/allPolls"));
            // Without Pimg, a .png picture replaces the image.
            Post("Poll/edit", "Id", id, "poll1", edited, "picture", edited + ".png");
            Assert.Contains(edited + " <img src=\"/Files/" + edited + ".png\"", Get("Poll/allPolls"));
            Assert.Equal(edited + ".png", Get("Files/" + edited + ".png"));
            Get("Poll/deletePoll/" + id);
            Assert.DoesNotContain(edited, Get("Poll/allPolls"));
        }

        [Fact]
        public void VoterChecksInOnceOnlyOfAgeAndBeforeTheClosingDate()
        {
            string voter = new Random().Next().ToString();
            Assert.Contains("under 18", Post("Poll/validateVoter", "Id", voter, "Age", DateTime.Today.AddYears(-17).ToString("yyyy-MM-dd")));
            string text = NewPoll();
            // A closing date in the past makes the poll unavailable to voters.
            Post("Poll/Save", "date", "2020-01-31");
            Assert.Contains("poll is not available", Post("Poll/validateVoter", "Id", voter, "Age", "1990-05-01"));
            Post("Poll/Save", "date", "2030-01-31");
            Assert.Contains(text, Post("Poll/validateVoter", "Id", voter, "Age", "1990-05-01"));
            // A second check-in with the same voter Id is refused.
            Assert.Contains("You have already voted", Post("Poll/validateVoter", "Id", voter, "Age", "1990-05-01"));
        }

        [Fact]
        public void BallotAnswersAreStoredWithTheCommentAndCounted()
        {
            string yes = NewPoll(), no = NewPoll(), comment = Guid.NewGuid().ToString();
            Post("Poll/Save", "date", "2030-01-31");
            // Each poll's Id is posted as a field name with yes or no as its value, so each poll's
            // count for that answer rises by one.
            string results = Post("Poll/resultOfPoll", PollId(yes), "yes", PollId(no), "no", "comment", comment);
            Assert.Contains(yes + " yes: 1 no: 0", results);
            Assert.Contains(no + " yes: 0 no: 1", results);
            Assert.Equal("1", Sql("SELECT COUNT(*) FROM Result WHERE comment = '" + comment + "'"));
        }
    }
}
