/*
 * Tests the admin pages: image upload on add, edit, delete and the login guard. Products come from
 * Site.NewProduct, whose uploaded image body is the brand text, and are found again through the
 * brand search, so each check covers only its own fresh brand. Requests go through Site's client,
 * which its static constructor has logged in.
 */
using System.Net;
using static eadp1.Tests.Site;

namespace eadp1.Tests
{
    public class AdminTests
    {
        [Fact]
        public async Task AddedImageIsServedAtImgLink()
        {
            string brand = await NewProduct(10, 1);
            string imgLink = (await Find(brand)).GetProperty("imgLink").GetString()!;
            // NewProduct uploads brand.png, so brand tabc is expected at /images/tabc.png, and
            // fetching it returns the brand text.
            Assert.Equal("/images/" + brand + ".png", imgLink);
            Assert.Equal(brand, await Http.GetStringAsync(imgLink));
        }

        [Fact]
        public async Task AddWithoutAnImageFileNameAnswers400AndSavesNothing()
        {
            // An empty file name and a non-image extension must both get 400, and the empty search
            // afterwards shows no row was written.
            foreach (string fileName in new[] { "", "page.aspx" })
            {
                string brand = NewName();
                Assert.Equal(HttpStatusCode.BadRequest, (await AddProduct(brand, 10, 1, fileName)).StatusCode);
                Assert.Empty(await Json("Product/searchedItems?key=" + brand));
            }
        }

        [Fact]
        public async Task AnonymousVisitorsAreSentToLogin()
        {
            string brand = await NewProduct(10, 1);
            // A new client has no login cookie and doesn't follow redirects, so the 302 to the
            // login page is visible.
            var anonymous = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = Http.BaseAddress };
            foreach (var response in new[] { await anonymous.GetAsync("Admin"), await anonymous.PostAsync("Admin/delete/" + (await Find(brand)).GetProperty("Id").GetInt32(), null) })
            {
                Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
                Assert.Contains("/Account/login", response.Headers.Location!.OriginalString);
            }
            // Find asserts exactly one match, so this shows the refused delete left the product in
            // place.
            await Find(brand);
        }

        [Fact]
        public async Task EditChangesTheRow()
        {
            string brand = await NewProduct(10, 1), renamed = NewName();
            var product = await Find(brand);
            string id = product.GetProperty("Id").GetInt32().ToString(), imgLink = product.GetProperty("imgLink").GetString()!;
            Assert.Contains(brand, await Page("Admin/edit/" + id));
            // The existing imgLink is posted back, and the checks below expect it kept while name
            // and price change under the same Id.
            var response = await Post("Admin/edit/" + id, ("Id", id), ("brandName", renamed), ("price", "25"), ("type", "2"), ("imgLink", imgLink));
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            var edited = await Find(renamed);
            Assert.Equal(id, edited.GetProperty("Id").GetInt32().ToString());
            Assert.Equal(25, edited.GetProperty("price").GetInt32());
            Assert.Equal(imgLink, edited.GetProperty("imgLink").GetString());
            Assert.Empty(await Json("Product/searchedItems?key=" + brand));
        }

        [Fact]
        public async Task DeleteRemovesTheProductFromTheList()
        {
            string brand = await NewProduct(10, 1);
            string delete = "Admin/delete/" + (await Find(brand)).GetProperty("Id").GetInt32();
            Assert.Contains(delete, await Page("Admin"));
            // The delete action must not run on GET: 404 is expected here, and a redirect from the
            // POST.
            Assert.Equal(HttpStatusCode.NotFound, (await Http.GetAsync(delete)).StatusCode);
            Assert.Equal(HttpStatusCode.Redirect, (await Post(delete)).StatusCode);
            Assert.DoesNotContain(delete, await Page("Admin"));
            Assert.Empty(await Json("Product/searchedItems?key=" + brand));
        }
    }
}
