using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;

namespace eadp1.Tests
{
    // The site that test.sh starts, at http://127.0.0.1:$PORT/ (8080 when unset).
    static class Site
    {
        public static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false })
        {
            BaseAddress = new Uri($"http://127.0.0.1:{Environment.GetEnvironmentVariable("PORT") ?? "8080"}/")
        };

        // logs Http in as a new user, whom the admin pages ask for
        static Site()
        {
            string name = NewName();
            Post("Account/register", ("name", name), ("email", "a@b.c"), ("password", "pw")).Wait();
            Post("Account/login", ("name", name), ("password", "pw")).Wait();
        }

        public static async Task<string> Page(string url)
        {
            var response = await Http.GetAsync(url);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        public static async Task<JsonElement[]> Json(string url) =>
            JsonSerializer.Deserialize<JsonElement[]>(await Http.GetStringAsync(url))!;

        public static Task<HttpResponseMessage> Post(string url, params (string, string)[] fields) =>
            Http.PostAsync(url, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2))));

        public static string NewName() => "t" + Guid.NewGuid().ToString("N");

        // posts the Admin/addProduct form, with the brand name as the image's content
        public static Task<HttpResponseMessage> AddProduct(string brand, int price, int type, string fileName)
        {
            var image = new ByteArrayContent(Encoding.UTF8.GetBytes(brand));
            image.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"image\"", FileName = $"\"{fileName}\"" };
            return Http.PostAsync("Admin/addProduct", new MultipartFormDataContent
            {
                { new StringContent(brand), "brandName" },
                { new StringContent(price.ToString()), "price" },
                { new StringContent(type.ToString()), "type" },
                image
            });
        }

        // adds a product of a new brand name with an image of its own; returns the brand name
        public static async Task<string> NewProduct(int price, int type)
        {
            string brand = NewName();
            Assert.Equal(HttpStatusCode.OK, (await AddProduct(brand, price, type, brand + ".png")).StatusCode);
            return brand;
        }

        public static async Task<JsonElement> Find(string brand) => Assert.Single(await Json("Product/searchedItems?key=" + brand));
    }
}
