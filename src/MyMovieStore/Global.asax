<%@ Application Inherits="myMovieStore.MvcApplication" Language="C#" %>
