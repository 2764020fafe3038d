/*
 * Exercises role and permission management end to end. Roles are created, renamed and deleted, and
 * permissions are attached to a role and listed as its menu. A seeded user gets a permission set
 * that must follow renames and deactivations. The helpers find new ids by listing everything and
 * picking the row by its name or code, because the create answers are only checked for 200. The
 * last test checks that each mutation answers 404 for an unknown id.
 */
using System.Net;
using Domain.Application.Entities.Users;

namespace ReconciliationPro.Tests;

public class RolePermissionTests(ApiFactory api) : IClassFixture<ApiFactory>
{
    /// <summary>
    /// Signs in with a fresh client of its own, creates the role, then finds its id in
    /// get-all-roles by exact name. Single throws if two roles share that name.
    /// </summary>
    private async Task<string> CreateRoleAsync(string name)
    {
        var client = await api.SignInAsync();
        Assert.Equal(HttpStatusCode.OK, (await client.PostJsonAsync("create-role", new { roleName = name })).Status);
        var (_, roles) = await client.PostJsonAsync("get-all-roles");
        return roles.EnumerateArray().Single(r => r.GetProperty("name").GetString() == name).GetProperty("id").GetString();
    }

    /// <summary>
    /// Body for both create-permission and update-permission. permissionId stays null on create,
    /// and name defaults to Periods so that an update can show a rename.
    /// </summary>
    private static object Permission(string roleId, string code, string permissionId = null, string name = "Periods") => new
    {
        permissionId, permissionUrl = "/" + code, permissionName = name, sectionName = "Reconciliation", parentPermissionCode = "",
        permissionCode = code, menuFileName = code, imgClass = "icon", sectionImgClass = "section", permissionOrder = 1, roleId
    };

    private static async Task<string> CreatePermissionAsync(HttpClient client, string roleId, string code)
    {
        Assert.Equal(HttpStatusCode.OK, (await client.PostJsonAsync("create-permission", Permission(roleId, code))).Status);
        var (_, menu) = await client.PostJsonAsync($"get-all-permissions?roleid={roleId}");
        // get-all-permissions takes the role id in the query string, even though it is a POST.
        return menu.EnumerateArray().Single(p => p.GetProperty("permissionCode").GetString() == code).GetProperty("permissionId").GetString();
    }

    private async Task<string> SeedUserAsync()
    {
        // The user is inserted straight into the database, and a Guid-based user name keeps each
        // seeded user distinct.
        var user = new User { UserName = $"{Guid.NewGuid():N}@example.com" };
        await api.SeedAsync(user);
        return user.Id;
    }

    /// <summary>
    /// Reads a user's menu as the list of its permission names.
    /// </summary>
    private static async Task<string[]> UserMenuAsync(HttpClient client, string userId) =>
        (await client.GetJsonAsync($"users/get-user-permissions?userId={userId}")).Body.EnumerateArray()
            .Select(p => p.GetProperty("permissionName").GetString()).ToArray();

    [Fact]
    public async Task Creates_a_role_for_a_signed_in_caller_and_refuses_a_taken_name()
    {
        await CreateRoleAsync("Auditor");
        // A name that differs only in case counts as taken and gives 409. The next line shows that
        // a client without a token gets 401.
        Assert.Equal(HttpStatusCode.Conflict, (await (await api.SignInAsync()).PostJsonAsync("create-role", new { roleName = "auditor" })).Status);
        Assert.Equal(HttpStatusCode.Unauthorized, (await api.CreateClient().PostJsonAsync("create-role", new { roleName = "Intruder" })).Status);
    }

    [Fact]
    public async Task Renames_and_deletes_a_role()
    {
        var client = await api.SignInAsync();
        var roleId = await CreateRoleAsync("Clerk");

        Assert.Equal(HttpStatusCode.OK, (await client.PostJsonAsync("update-role", new { roleId, roleName = "Senior Clerk" })).Status);
        var (_, roles) = await client.PostJsonAsync("get-all-roles");
        Assert.Equal("Senior Clerk", roles.EnumerateArray().Single(r => r.GetProperty("id").GetString() == roleId).GetProperty("name").GetString());

        // After delete-role the id must be missing from the list entirely.
        Assert.Equal(HttpStatusCode.OK, (await client.PostJsonAsync("delete-role", new { roleId })).Status);
        (_, roles) = await client.PostJsonAsync("get-all-roles");
        Assert.DoesNotContain(roles.EnumerateArray(), r => r.GetProperty("id").GetString() == roleId);
    }

    [Fact]
    public async Task Lists_the_permissions_of_a_role()
    {
        var client = await api.SignInAsync();
        var roleId = await CreateRoleAsync("Reviewer");
        await CreatePermissionAsync(client, roleId, "P-1");
        await CreatePermissionAsync(client, roleId, "P-2");

        var (_, menu) = await client.PostJsonAsync($"get-all-permissions?roleid={roleId}");
        // The codes are ordered before comparing, so the check ignores menu order.
        Assert.Equal(["P-1", "P-2"], menu.EnumerateArray().Select(p => p.GetProperty("permissionCode").GetString()).Order());
    }

    [Fact]
    public async Task An_updated_permission_stays_in_the_menu_of_its_users()
    {
        var client = await api.SignInAsync();
        var roleId = await CreateRoleAsync("Editor");
        var permissionId = await CreatePermissionAsync(client, roleId, "E-1");
        var userId = await SeedUserAsync();
        // update-role-permissions is sent the user's id in its roleId field, and its status is not
        // checked in this test.
        await client.PostJsonAsync("update-role-permissions", new { roleId = userId, permissionIds = new[] { permissionId } });

        Assert.Equal(HttpStatusCode.OK, (await client.PostJsonAsync("update-permission", Permission(roleId, "E-1", permissionId, "Renamed"))).Status);
        // After the update, the user's menu must hold exactly one entry, with the new name.
        Assert.Equal(["Renamed"], await UserMenuAsync(client, userId));
    }

    [Fact]
    public async Task Replaces_the_permissions_of_a_user_and_hides_deactivated_ones()
    {
        var client = await api.SignInAsync();
        var roleId = await CreateRoleAsync("Operator");
        var first = await CreatePermissionAsync(client, roleId, "O-1");
        var second = await CreatePermissionAsync(client, roleId, "O-2");
        var userId = await SeedUserAsync();

        Assert.Equal(HttpStatusCode.OK, (await client.PostJsonAsync("update-role-permissions", new { roleId = userId, permissionIds = new[] { first } })).Status);
        // The second call sends the full set again. Two entries afterwards show that the set was
        // replaced, because appending without de-duplication would give three.
        Assert.Equal(HttpStatusCode.OK, (await client.PostJsonAsync("update-role-permissions", new { roleId = userId, permissionIds = new[] { first, second } })).Status);
        Assert.Equal(2, (await UserMenuAsync(client, userId)).Length);

        // Deactivating first leaves only second in the user's menu.
        Assert.Equal(HttpStatusCode.OK, (await client.PostJsonAsync("activate-deactivate-permision", new { isActive = false, permissionId = first })).Status);
        Assert.Single(await UserMenuAsync(client, userId));
    }

    [Fact]
    public async Task Deletes_a_permission()
    {
        var client = await api.SignInAsync();
        var roleId = await CreateRoleAsync("Temp");
        var permissionId = await CreatePermissionAsync(client, roleId, "T-1");

        Assert.Equal(HttpStatusCode.OK, (await client.PostJsonAsync("delete-permission", new { permissionId })).Status);
        // With its only permission deleted, the role's list is an empty array.
        Assert.Equal(0, (await client.PostJsonAsync($"get-all-permissions?roleid={roleId}")).Body.GetArrayLength());
    }

    [Fact]
    public async Task Answers_not_found_for_unknown_roles_users_and_permissions()
    {
        var client = await api.SignInAsync();
        // none is an id that no role, permission or user has, and each call must answer 404. For
        // create-permission, the unknown id is the role the permission names.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync("update-role", new { roleId = "none", roleName = "X" })).Status);
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync("delete-role", new { roleId = "none" })).Status);
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync("create-permission", Permission("none", "N-1"))).Status);
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync("update-permission", Permission("none", "N-1", "none"))).Status);
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync("delete-permission", new { permissionId = "none" })).Status);
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync("activate-deactivate-permision", new { isActive = true, permissionId = "none" })).Status);
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostJsonAsync("update-role-permissions", new { roleId = "none", permissionIds = new[] { "x" } })).Status);
    }
}
