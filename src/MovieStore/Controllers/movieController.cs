/*
 * Serves the customer side of the store: the home page lists, filtering by genre and year, search
 * by exact title, the player page, and customer sign-up and login. Most actions open a short-lived
 * database context and query StoreMovies directly. They pass either a single movie or a viewModel
 * of two lists to the view. Sign-up hashes the password and saves the customer through the
 * injected user repository, and login checks that hash. Unlike the admin login, this login keeps
 * nothing in the session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using myMovieStore.Models;

namespace MovieStore.Controllers
{
    public class movieController : Controller
    {
        IUserRepository usR;IMovieRepository mvR;
        public movieController(IUserRepository user,IMovieRepository mv)
        {
            usR = user; mvR = mv;
        }
        public ActionResult home()
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();

            viewModel vm = new viewModel();

            // A 2015 movie meets both conditions, so it appears in LatestMovies and in upcoming; a
            // 2012 movie appears only in LatestMovies.
            vm.LatestMovies = dbRef.StoreMovies.Where(x => x.Released_Year <= 2015).ToList();
            vm.upcoming = dbRef.StoreMovies.Where(x => x.Released_Year == 2015).ToList();

            return View(vm);

            
        }
        [HttpPost]
        public ActionResult search(StoreMovy s)
        {
            return View();
        }
        [HttpPost]
        public ActionResult searchedMovie()
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            string searchedMovie=Request["searchName"];
            // The result is null when no title matches exactly, and the view receives that null.
            var result = dbRef.StoreMovies.FirstOrDefault(x => x.MovieName == searchedMovie);
            return View(result);
        }
        public ActionResult watchingMovie(int id)
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            var movieWatching = dbRef.StoreMovies.FirstOrDefault(x => x.Id == id);
            // An unknown id returns a 404 instead of passing a null model to the view.
            if (movieWatching == null) return HttpNotFound();

            return View(movieWatching);
        }
        public ActionResult getmovie()
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            viewModel vm = new viewModel();
            // The year comes from the request field year and the genre from field h; a missing or
            // non-numeric year makes int.Parse throw.
            int year = int.Parse(Request["year"]);
            String category = Request["h"];

            vm.LatestMovies = dbRef.StoreMovies.Where(x => x.Released_Year == year && x.Genre==category).ToList();
            // This list always holds 2015 movies, whatever year was asked for, filtered only by
            // the chosen genre.
            vm.upcoming = dbRef.StoreMovies.Where(x => x.Released_Year == 2015 && x.Genre==category).ToList();

             return View(vm);
        }
     
        public ActionResult UserLogin()
        {
            return View();
        }
        [HttpPost]
        public ActionResult login(ClientSignUp loginInfo)
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            var client = dbRef.ClientSignUps.FirstOrDefault(x => x.Name == loginInfo.Name);

            if (client != null)
            {
                // Any failed login sends the visitor to sign-up rather than back to the login
                // page.
                if (client.Name == loginInfo.Name && PasswordHash.Matches(client.Password, loginInfo.Password))
                {
                    return RedirectToAction("home");
                }
                else
                {
                    return RedirectToAction("UserSignUp");
                }
            }
            else
            {
                return RedirectToAction("UserSignUp");
            }
        }
        public ActionResult UserSignUp()
        {
            return View();
        }
        [HttpPost]
        public ActionResult SaveUser(ClientSignUp client)
        {
            HttpPostedFileBase photo = Request.Files[0];
            // The photo is optional: an empty file part of length 0 skips the upload and leaves
            // Profile_Pic as it was bound.
            if (photo.ContentLength > 0)
            {
                string photoName = UploadName.For(photo, UploadName.Images);
                if (photoName == null) return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "The photo must be an image file");
                photo.SaveAs(Server.MapPath("~/ProfilePics/" + photoName));
                string path = "/ProfilePics/" + photoName;
                client.Profile_Pic = path;
            }
            // The password is hashed before saving, which is the form that login later checks with
            // PasswordHash.Matches.
            client.Password = PasswordHash.Of(client.Password);
            usR.save(client);
            return RedirectToAction("UserLogin");
        }
        
    }
}
