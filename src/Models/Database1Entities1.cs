/*
 * Entity Framework Core context over a SQLite database, exposing user and product tables.
 */
using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace eadp1.Models
{
    public class Database1Entities1 : DbContext
    {
        public DbSet<User> Users { get; set; }
        public DbSet<Product> Products { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // The connection string comes from the config entry named Database1Entities1.
            optionsBuilder.UseSqlite(ConfigurationManager.ConnectionStrings["Database1Entities1"].ConnectionString);
        }
    }
}
