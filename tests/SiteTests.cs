using System;
using System.Net.Http;
using Xunit;

namespace e_pollingApp.Tests
{
    // Talks to the site that ./serve.sh test serves, as a user would.
    public class SiteTests
    {
        static readonly HttpClient client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };

        static string Get(string path)
        {
            return client.GetStringAsync(path).Result;
        }

        [Fact]
        public void HomeAboutUsAndPollIndexOpen()
        {
            Assert.Contains("/Home/aboutUs", Get(""));
            Assert.Contains("About us", Get("Home/aboutUs"));
            Assert.Contains("Polls", Get("Poll/Index"));
        }
    }
}
