/*
 * Entity Framework context for the three store tables, configured by the MovieStoreDBEntities3
 * connection string. OnModelCreating throws, so the model must come from that connection's mapping
 * metadata rather than being built from these classes.
 */
namespace myMovieStore.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;

    public class MovieStoreDBEntities3 : DbContext
    {
        public MovieStoreDBEntities3()
            : base("name=MovieStoreDBEntities3")
        {
        }

        public DbSet<AdminSignUp> AdminSignUps { get; set; }
        public DbSet<ClientSignUp> ClientSignUps { get; set; }
        public DbSet<StoreMovy> StoreMovies { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    }
}
