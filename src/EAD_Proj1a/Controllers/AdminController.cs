using System.IO;
using System.Web;
using System.Web.Mvc;
using myMovieStore.Models;
using System.Linq;

namespace EAD_Proj1a.Controllers
{
    public class AdminController : Controller
    {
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
            
            HttpPostedFileBase file = Request.Files[0];
            string fileName = Path.GetFileName(file.FileName);
            string path = "/Movies/" + fileName;
            file.SaveAs(Server.MapPath("~/Movies/" + fileName));
            m.path = path;
            HttpPostedFileBase image = Request.Files[1];
            string imageName = Path.GetFileName(image.FileName);
            image.SaveAs(Server.MapPath("~/ImagesOfMovies/" + imageName));
            string path2 = "/ImagesOfMovies/" + imageName;
            m.image = path2;
            mvR.saveMovie(m);
            return RedirectToAction("UploadMovie");
        }
        
      
        [HttpPost]
        public ActionResult login(AdminSignUp loginInfo)
        {
            MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();

            var xyz = dbRef.AdminSignUps.FirstOrDefault(x => x.Name == loginInfo.Name);
            if (xyz != null)
            {

                if (xyz.Name == loginInfo.Name && xyz.Password == loginInfo.Password)
                {
                   
                   
                     return RedirectToAction("UploadMovie");
                   
                }
               
                else
                {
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
            adR.save(ad);
            return RedirectToAction("AdminLogIn_SignUp");
        }
        [HttpPost]
        public ActionResult deleteAMovie()
        {
            
            MovieStoreDBEntities3 dbRef = new MovieStoreDBEntities3();
            string movieName = Request["movieName"];
            var xyz = dbRef.StoreMovies.FirstOrDefault(x => x.MovieName == movieName);
              if (xyz != null)
              {
                  dbRef.StoreMovies.Remove(xyz);
                  dbRef.SaveChanges();
              }
              return RedirectToAction("deleteMovie");
             
        }
    }
}
