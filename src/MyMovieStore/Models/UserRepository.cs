using System.Web;

namespace myMovieStore.Models
{
    public class UserRepository:IUserRepository
    {
        public void save(ClientSignUp ad)
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            dbRef.ClientSignUps.Add(ad);
            dbRef.SaveChanges();
        }
        
    }

    public interface IUserRepository
    {
         void save(ClientSignUp ad);
    }
}
