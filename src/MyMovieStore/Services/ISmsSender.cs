/*
 * Defines an awaitable contract for sending an SMS message text to the given number.
 */
using System.Threading.Tasks;

namespace MyMovieStore.Services
{
    public interface ISmsSender
    {
        Task SendSmsAsync(string number, string message);
    }
}
