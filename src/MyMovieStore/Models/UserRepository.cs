/*
 * Adds one customer and commits at once within a context that is disposed at the end of the call;
 * controllers receive it through IUserRepository.
 */
using System.Web;

namespace myMovieStore.Models
{
    public class UserRepository:IUserRepository
    {
        public void save(ClientSignUp client)
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            dbRef.ClientSignUps.Add(client);
            dbRef.SaveChanges();
        }
        
    }

    public interface IUserRepository
    {
         void save(ClientSignUp client);
    }
}
