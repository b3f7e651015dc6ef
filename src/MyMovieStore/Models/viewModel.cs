/*
 * Carries the two movie lists that the home and filter pages pass to their views.
 */
using System.Collections.Generic;
using System.Web;
using myMovieStore.Models;

namespace myMovieStore.Models
{
    public class viewModel
    {
        public List<StoreMovy> LatestMovies { get; set; }
        public List<StoreMovy> upcoming { get; set; }
    }
}
