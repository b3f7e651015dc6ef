/*
 * Handles the admin side of the store: it shows the login, sign-up, menu, upload and delete pages,
 * and it processes their posted forms. A successful login stores the admin's name in
 * Session["admin"]. The upload and delete actions check that key first, so login must come before
 * them in a session. Uploaded files are written under the site's Movies and ImagesOfMovies
 * folders. The movie record, which holds their site-relative paths, is saved through the injected
 * movie repository, and new admins are saved through the admin repository.
 */
using System.IO;
using System.Net;
using System.Web;
using System.Web.Mvc;
using myMovieStore.Models;
using System.Linq;

namespace EAD_Proj1a.Controllers
{
    public class AdminController : Controller
    {
        /// <summary>
        /// Both repositories are supplied by the dependency resolver set up at startup, and each of
        /// their calls opens its own database context.
        /// </summary>
        IAdminRepository adR;IMovieRepository mvR;
        public AdminController(IAdminRepository admin, IMovieRepository movie)
        {
            adR = admin; mvR = movie;

        }
        public ActionResult AdminLogIn_SignUp()
        {
            
            return View();
        }
        public ActionResult AdminSignUp()
        {
            return View();
        }
        public ActionResult Menu()
        {
            return View();
        }
        public ActionResult deleteMovie()
        {
            return View();
        }
        public ActionResult UploadMovie()
        {
            return View();
        }
      
        [HttpPost]
        public ActionResult UploadFiles(StoreMovy m)
        {
            if (Session["admin"] == null) return RedirectToAction("AdminLogIn_SignUp");
            // The form must send the video as the first file and the poster as the second.
            HttpPostedFileBase file = Request.Files[0];
            // A null name means the file was rejected as a video, and the action answers 400
            // without saving anything.
            string fileName = UploadName.For(file, UploadName.Videos);
            if (fileName == null) return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "The movie must be a video file");
            // The record keeps the site-relative URL, while SaveAs needs the physical path that
            // MapPath resolves for the same folder.
            string path = "/Movies/" + fileName;
            file.SaveAs(Server.MapPath("~/Movies/" + fileName));
            m.path = path;
            HttpPostedFileBase image = Request.Files[1];
            string imageName = UploadName.For(image, UploadName.Images);
            if (imageName == null) return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "The poster must be an image file");
            image.SaveAs(Server.MapPath("~/ImagesOfMovies/" + imageName));
            string imagePath = "/ImagesOfMovies/" + imageName;
            m.image = imagePath;
            // The record is written only after both files are saved, so it already carries both
            // path and image.
            mvR.saveMovie(m);
            return RedirectToAction("UploadMovie");
        }
        
      
        [HttpPost]
        public ActionResult login(AdminSignUp loginInfo)
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();

            // Only the first admin with the given name is checked, and the password goes through
            // PasswordHash.Matches because SaveAdmin stores the hashed form.
            var admin = dbRef.AdminSignUps.FirstOrDefault(x => x.Name == loginInfo.Name);
            if (admin != null)
            {

                if (admin.Name == loginInfo.Name && PasswordHash.Matches(admin.Password, loginInfo.Password))
                {
                    Session["admin"] = admin.Name;
                   
                     return RedirectToAction("UploadMovie");
                   
                }
               
                else
                {
                    // A wrong password and an unknown name both lead back to the same page, so the
                    // response does not tell them apart.
                    return RedirectToAction("AdminLogIn_SignUp");
                }
            }
            else
            {
                return RedirectToAction("AdminLogIn_SignUp");
            }
            
        }
        [HttpPost]
        public ActionResult SaveAdmin(AdminSignUp ad)
        {
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            // While the admin table is empty anyone may register, which lets the first admin be
            // created; after that, only a logged-in admin can add another.
            if (Session["admin"] == null && dbRef.AdminSignUps.Any()) return new HttpStatusCodeResult(HttpStatusCode.Forbidden, "Only an admin can add an admin");
            // The typed password is replaced by its hash before saving, so the plain text is not
            // stored by this action.
            ad.Password = PasswordHash.Of(ad.Password);
            adR.save(ad);
            return RedirectToAction("AdminLogIn_SignUp");
        }
        [HttpPost]
        public ActionResult deleteAMovie()
        {
            if (Session["admin"] == null) return RedirectToAction("AdminLogIn_SignUp");
            using MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            string movieName = Request["movieName"];
            // Movies are matched by exact name, and only the first match is removed; when nothing
            // matches, the action simply returns to the page.
            var movie = dbRef.StoreMovies.FirstOrDefault(x => x.MovieName == movieName);
              if (movie != null)
              {
                  dbRef.StoreMovies.Remove(movie);
                  dbRef.SaveChanges();
              }
              return RedirectToAction("deleteMovie");
             
        }
    }
}
