/*
 * Movie row. The path and image properties hold the site-relative URLs of the video and poster set
 * during upload. Released_Year drives the home and filter lists.
 */
namespace myMovieStore.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class StoreMovy
    {
        public int Id { get; set; }

        public string MovieName { get; set; }

        public int Released_Year { get; set; }

        public string Producer_Name { get; set; }

        public string Genre { get; set; }

        public string path { get; set; }

        public string image { get; set; }

        public string Actors { get; set; }
    }
}
