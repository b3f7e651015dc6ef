/*
 * Adds one movie and commits it immediately, using a context that lives only for the call; Ninject
 * binds IMovieRepository to this class.
 */
using System.Web;

namespace myMovieStore.Models
{
    public class MovieRepository:IMovieRepository
    {
        public void saveMovie(StoreMovy m)
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            dbRef.StoreMovies.Add(m);
            dbRef.SaveChanges();
        }

       
    }

    public interface IMovieRepository
    {
        void saveMovie(StoreMovy m);
    }
    
}
