/*
 * Talks to the club site's mobile API over one shared HttpClient. The auth cookie lives in the
 * stored user details rather than in a cookie jar. CreateRequest builds each request from the base
 * URL and the resource name and attaches that cookie. GetResourceJson turns a conditional GET into
 * a JsonServiceResult. Login posts the form fields, takes the auth cookie out of Set-Cookie and
 * saves it, so later requests carry it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace NorviBex
{
    /// <summary>
    /// The club site's mobile API, at NORVIBEX_API_URL when that is set, else at the live site.
    /// The stored AuthCookie is sent with every request.
    /// </summary>
    public class NorviBexWebService : INorviBexWebService
    {
        private IUserDetailsRepository userDetailsRepository;
        /// <summary>
        /// With UseCookies off the handler keeps no cookie container, so the Cookie header added in
        /// CreateRequest is what reaches the server.
        /// </summary>
        private HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false });
        /// <summary>
        /// The resource name is appended to this by plain concatenation, so any separator between
        /// them has to come from this value.
        /// </summary>
        private string baseUrl = Environment.GetEnvironmentVariable("NORVIBEX_API_URL") ?? Constants.WebService.LiveUrl;

        public NorviBexWebService(IUserDetailsRepository userDetailsRepository)
        {
            this.userDetailsRepository = userDetailsRepository;
        }

        HttpRequestMessage CreateRequest(HttpMethod method, string resource)
        {
            var request = new HttpRequestMessage(method, baseUrl + resource);
            // The details are read for each request, so a cookie that Login has just saved is used
            // by the very next request.
            var authCookie = userDetailsRepository.Retrieve().AuthCookie;
            if (authCookie != null)
            {
                request.Headers.Add("Cookie", Constants.WebService.CookieName + "=" + authCookie);
            }
            return request;
        }

        public async Task<JsonServiceResult> GetResourceJson(string etag, string resource)
        {
            var request = CreateRequest(HttpMethod.Get, resource);
            if (etag != null)
            {
                // TryAddWithoutValidation sends the stored text as it is; that text is the
                // server's own ETag, quotes included, from ETag.ToString.
                request.Headers.TryAddWithoutValidation("If-None-Match", etag);
            }
            try
            {
                using (var response = await client.SendAsync(request))
                {
                    if (response.StatusCode == HttpStatusCode.NotModified)
                    {
                        // 304 Not Modified gives Success without Modified, and the caller keeps
                        // its stored copy.
                        return new JsonServiceResult { Success = true };
                    }
                    if (!response.IsSuccessStatusCode)
                    {
                        // Any other non-success status gives a result where Success is false, and
                        // nothing is stored.
                        return new JsonServiceResult();
                    }
                    return new JsonServiceResult
                    {
                        Success = true,
                        Modified = true,
                        Json = await response.Content.ReadAsStringAsync(),
                        Etag = response.Headers.ETag?.ToString()
                    };
                }
            }
            catch (HttpRequestException)
            {
                // A network failure that surfaces as HttpRequestException also gives an
                // unsuccessful result, not an exception.
                return new JsonServiceResult();
            }
        }

        public async Task<AuthenticationResult> Login(string userName, string password)
        {
            var request = CreateRequest(HttpMethod.Post, "Login");
            // A null field is sent as an empty string.
            request.Content = new FormUrlEncodedContent(new Dictionary<string, string> { { "UserName", userName ?? "" }, { "Password", password ?? "" } });
            try
            {
                using (var response = await client.SendAsync(request))
                {
                    // 401 is checked before the cookie, so wrong credentials get this message
                    // whatever headers came back.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return new AuthenticationResult { Message = "The user name or password is not right." };
                    }
                    IEnumerable<string> setCookies;
                    response.Headers.TryGetValues("Set-Cookie", out setCookies);
                    // Each Set-Cookie value is cut at its first ';' and the first cookie with the
                    // right name wins. For example, with CookieName "X", "X=abc; path=/" gives
                    // "X=abc".
                    var cookie = (setCookies ?? new string[] { }).Select(x => x.Split(';')[0]).FirstOrDefault(x => x.StartsWith(Constants.WebService.CookieName + "="));
                    if (!response.IsSuccessStatusCode || cookie == null)
                    {
                        // A success status with no auth cookie still counts as a failure; the
                        // message carries the numeric status, such as 200.
                        return new AuthenticationResult { Message = "The server could not log you in (" + (int)response.StatusCode + ")." };
                    }
                    var config = userDetailsRepository.Retrieve();
                    // CookieName.Length + 1 also skips the '=', so "X=abc" is stored as "abc".
                    config.AuthCookie = cookie.Substring(Constants.WebService.CookieName.Length + 1);
                    userDetailsRepository.Save(config);
                    return new AuthenticationResult { Success = true };
                }
            }
            catch (HttpRequestException e)
            {
                return new AuthenticationResult { Message = "The server could not be reached: " + e.Message };
            }
        }
    }
}
