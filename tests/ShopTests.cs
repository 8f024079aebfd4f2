/*
 * Tests the public shop pages and search endpoints against the running site. Each product gets a
 * fresh brand and a type number, then is looked for in page HTML or in JSON search results. Type 1
 * is the men's list, type 2 the women's, and type 3 appears on the home page.
 */
using static eadp1.Tests.Site;

namespace eadp1.Tests
{
    public class ShopTests
    {
        [Fact]
        public async Task HomePageShowsLayoutAndFeaturedProducts()
        {
            string featured = await NewProduct(10, 3);
            string html = await Page("");
            Assert.Contains("href=\"/Product/men\"", html);
            Assert.Contains(featured, html);
        }

        [Fact]
        public async Task TypeFiltersOfHomeMenAndWomen()
        {
            string men = await NewProduct(10, 1), women = await NewProduct(10, 2);
            foreach (var url in new[] { "Product/men", "Admin/men" })
            {
                string html = await Page(url);
                Assert.Contains(men, html);
                Assert.DoesNotContain(women, html);
            }
            foreach (var url in new[] { "Product/women", "Admin/women" })
            {
                string html = await Page(url);
                Assert.Contains(women, html);
                Assert.DoesNotContain(men, html);
            }
            // A type 1 product must stay off the home page, which the first test shows carries
            // type 3.
            Assert.DoesNotContain(men, await Page(""));
        }

        [Fact]
        public async Task AllProductsListsEveryType()
        {
            string men = await NewProduct(10, 1), featured = await NewProduct(10, 3);
            string html = await Page("Product/products");
            Assert.Contains(men, html);
            Assert.Contains(featured, html);
        }

        [Fact]
        public async Task DetailShowsTheProduct()
        {
            string brand = await NewProduct(10, 1);
            var product = await Find(brand);
            string html = await Page("Product/showDetail/" + product.GetProperty("Id").GetInt32());
            Assert.Contains(brand, html);
            Assert.Contains(product.GetProperty("imgLink").GetString()!, html);
        }

        [Fact]
        public async Task BrandSearchReturnsOnlyThatBrand()
        {
            string brand = await NewProduct(10, 1);
            // A second product with another brand makes the search filter, and Find asserts
            // exactly one result.
            await NewProduct(10, 1);
            Assert.Equal(brand, (await Find(brand)).GetProperty("brandName").GetString());
        }

        [Fact]
        public async Task PriceSearchIsStrictlyBetweenInEitherOrder()
        {
            // A price from 1,000,000 to 1,999,999 keeps the checked range clear of the products
            // priced 10.
            int price = Random.Shared.Next(1000000, 2000000);
            string brand = await NewProduct(price, 1);
            bool Has(IEnumerable<System.Text.Json.JsonElement> found) => found.Any(p => p.GetProperty("brandName").GetString() == brand);
            // Bounds are exclusive and may come in either order: price 1,500,000 matches 1,499,999
            // to 1,500,001 both ways, but not 1,500,000 to 1,500,001.
            Assert.True(Has(await Json($"Product/searchedItems1?a={price - 1}&b={price + 1}")));
            Assert.True(Has(await Json($"Product/searchedItems1?a={price + 1}&b={price - 1}")));
            Assert.False(Has(await Json($"Product/searchedItems1?a={price}&b={price + 1}")));
        }

        [Fact]
        public async Task PlainPagesAnswerWithTheLayout()
        {
            // These pages take no data; each must answer 200 and include the layout's Admin link.
            foreach (var url in new[] { "Product/showCart", "Home/about", "Home/contact", "Account/goHome", "Account/saveResponse" })
                Assert.Contains("href=\"/Admin\"", await Page(url));
        }
    }
}
