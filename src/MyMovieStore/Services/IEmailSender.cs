/*
 * Defines an awaitable contract for sending one email, given recipient address, subject and body.
 */
using System.Threading.Tasks;

namespace MyMovieStore.Services
{
    public interface IEmailSender
    {
        Task SendEmailAsync(string email, string subject, string message);
    }
}
