/*
 * Wraps data with a success flag and an optional message.
 */
namespace Application.Helper;

public class Response<T>
{
    public Response(T data, bool success = true, string message = null)
    {
        Data = data;
        Succeeded = success;
        Message = message;
    }

    public T Data { get; set; }
    public bool Succeeded { get; set; }
    public string Message { get; set; }
}
