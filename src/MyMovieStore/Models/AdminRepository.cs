/*
 * Saves a new admin through a database context that is opened and disposed within the call; the
 * interface is what Ninject binds and controllers receive.
 */
using System.Web;

namespace myMovieStore.Models
{
    public class AdminRepository :IAdminRepository
    {

        public void save(AdminSignUp ad)
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            dbRef.AdminSignUps.Add(ad);
            dbRef.SaveChanges();
        }
    }

    public interface IAdminRepository
    {
        void save(AdminSignUp ad);
    }

}
