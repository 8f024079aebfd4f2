/*
 * Tests registration and login over HTTP against the running site, using Site's shared client,
 * which does not follow redirects. Each test registers a fresh name from NewName, so runs don't
 * clash with rows already in the database. A successful login shows as a 302 to the home page, and
 * a failed one as a 200 page.
 */
using System.Net;
using static eadp1.Tests.Site;

namespace eadp1.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// The response body must parse as a boolean; anything else makes bool.Parse throw and the
        /// test fail.
        /// </summary>
        static async Task<bool> NameTaken(string name) => bool.Parse(await Http.GetStringAsync("Account/checkName?name=" + name));

        /// <summary>
        /// Registration answers 200 whether or not it saves, so callers inspect the returned page
        /// body.
        /// </summary>
        static async Task<string> Register(string name, string email, string password)
        {
            var response = await Post("Account/register", ("name", name), ("email", email), ("password", password));
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task RegisteredNameIsFoundByCheckName()
        {
            string name = NewName();
            Assert.False(await NameTaken(name));
            await Register(name, "a@b.c", "pw");
            Assert.True(await NameTaken(name));
        }

        [Fact]
        public async Task RegisterWithEmptyEmailSavesNothing()
        {
            string name = NewName();
            Assert.Contains("Field must contain a value", await Register(name, "", "pw"));
            Assert.False(await NameTaken(name));
        }

        /// <summary>
        /// Registers with password pw, then logs in with the given password and returns the
        /// response without following it.
        /// </summary>
        static async Task<HttpResponseMessage> RegisterAndLogin(string password)
        {
            string name = NewName();
            await Register(name, "a@b.c", "pw");
            return await Post("Account/login", ("name", name), ("password", password));
        }

        [Fact]
        public async Task LoginWithRightPasswordGoesHome()
        {
            var response = await RegisterAndLogin("pw");
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.Equal("/", response.Headers.Location!.OriginalString);
        }

        [Fact]
        public async Task LoginWithWrongPasswordShowsTheForm()
        {
            var response = await RegisterAndLogin("wrong");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("action=\"/Account/login\"", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task LoginTakesNoPasswordFromTheQueryString()
        {
            string name = NewName();
            await Register(name, "a@b.c", "pw");
            // A 302 here would mean the GET logged in; a 200 means the form was shown instead.
            Assert.Equal(HttpStatusCode.OK, (await Http.GetAsync($"Account/login?name={name}&password=pw")).StatusCode);
        }
    }
}
