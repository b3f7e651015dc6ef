/*
 * Customer account row; Password is stored hashed, and Profile_Pic is a site-relative path under
 * ProfilePics, or is left as bound when no photo was uploaded.
 */
namespace myMovieStore.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class ClientSignUp
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Email_Id { get; set; }

        public string Password { get; set; }

        public string Profile_Pic { get; set; }
    }
}
