using System.Net.Http.Headers;
using System.Net.Http.Json;

namespace SharedKernel.Helpers.GenericHttpClientService;

public interface IGenericHttpClientHandlerService
{
    Task<T> GetAsync<T>(string url, string token, Dictionary<string, string> headers);
}

/// <summary>
/// Reads JSON from a remote service; the HttpClient comes with its base address set from settings.
/// </summary>
public sealed class GenericHttpClientHandlerService(HttpClient httpClient) : IGenericHttpClientHandlerService
{
    public async Task<T> GetAsync<T>(string url, string token, Dictionary<string, string> headers)
    {
        using var request = new HttpRequestMessage(HttpMethod.Get, url);
        if (!string.IsNullOrEmpty(token))
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        foreach (var header in headers ?? [])
            request.Headers.Add(header.Key, header.Value);

        using var response = await httpClient.SendAsync(request);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<T>();
    }
}
