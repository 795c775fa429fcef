// Stand-in for the POS back end (the REST service that src/POS/Api.cs calls), for running and
// testing the client locally. It keeps everything in memory, loaded at start from seed.json;
// nothing is written back. This file: start-up, store, auth, helpers, login/permissions and the
// master data routes (products, customers, providers, sellers, users, warehouses, categories...).
// Documents.cs holds documents, stock, work orders, cash and reports.
// Start: dotnet run --project stubs/server [-- http://127.0.0.1:PORT]   (or env POS_STUB_URL)
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using static H;

var url = args.FirstOrDefault() ?? Environment.GetEnvironmentVariable("POS_STUB_URL") ?? "http://127.0.0.1:5080";
var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
builder.WebHost.UseUrls(url);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();
S.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"), Path.Combine(AppContext.BaseDirectory, "files"));

var gate = new SemaphoreSlim(1);
app.Use(async (ctx, next) => {
    var req = ctx.Request;
    Console.WriteLine($"{req.Method} {req.Path}{req.QueryString}");
    if (req.HasFormContentType) await req.ReadFormAsync();
    var path = req.Path.Value ?? "";
    if (path != "/login" && !path.StartsWith("/files/")) {
        if (!S.tokens.TryGetValue(req.Headers.Authorization.ToString(), out var user)) {
            ctx.Response.ContentType = "application/json; charset=utf-8";
            await ctx.Response.WriteAsync("{\"error\":\"No autorizado\"}");
            return;
        }
        ctx.Items["user"] = user;
    }
    await gate.WaitAsync();   // one request at a time: the store is plain lists
    try { await next(); } finally { gate.Release(); }
});
Master.Map(app);
Docs.Map(app);
app.MapGet("/files/{name}", (string name) => {
    var f = Path.Combine(S.files, Path.GetFileName(name));
    if (!File.Exists(f)) return Results.NotFound();
    new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider().TryGetContentType(f, out var ct);
    return Results.File(f, ct ?? "application/octet-stream");
});
app.MapFallback(() => Err("Ruta no encontrada"));
Console.WriteLine("Servidor de prueba (stand-in) escuchando en " + url);
app.Run();

// ---------------------------------------------------------------- store
class Company { public string rut = "", razonsocial = "", direccion = "", fono = "", comuna = "", ciudad = "", region = "", giro = "", footer = "", leyredondeo = "1", howuseprice = "1"; }
class Named { public string id = "", name = ""; }
class User { public string username = "", name = "", passwd = "", email = "", active = "1", role = "1", store = "", card = ""; public List<string> perms = new(); }
class Seller { public string username = "", name = "", active = "1"; }
class Party { public string code = "", name = "", activity = "", address = "", county = "", city = "", contact = "", phone = "", cellphone = "", email = "", notes = "", credit = "0", bestprice = "0"; }
class Store { public string code = "", name = "", sales_warehouse = "", address = "", county = "", phone = "", fiscal_code = ""; }
class Location { public string warehouse_code = "", code = "", name = ""; }
class Tier { public string type = "Desde"; public double qty, price; }
class ProvCode { public string provider = "", barcode = ""; }
class Product {
    public string code = "", description = "", description_web = "", family = "", family2 = "", family3 = "", grupo = "",
        enableSales = "1", enableWeb = "0", image = "", provider = "";
    public double price, priceweb, cost; public int packageQuantity = 1;
    public List<Tier> prices = new(); public List<string> relateds = new(), barcodes = new();
    public List<ProvCode> providerCodes = new(); public List<Location> ubicas = new();
}
class StockSeed { public string code = "", warehouse = ""; public double qty; }
class Invoice { public string rut = "", folio = ""; public JsonObject json; }
class Move { public DateTime date; public string code = "", warehouse = "", type_name = "", description = "", pname = "", additional = "", docId = ""; public double qty; }
class CashMove { public string id = "", username = "", comments = ""; public int amount, type; public DateTime date; }
class Db {
    public Company company = new(); public List<Named> roles = new(), supervisors = new(), countys = new(), categorys = new(), familys = new();
    public List<User> users = new(); public List<Seller> sellers = new(); public List<Party> customers = new(), providers = new();
    public List<Store> stores = new(); public List<Named> warehouses = new(); public List<Location> locations = new();
    public List<Product> products = new(); public List<StockSeed> stock = new(); public List<Invoice> invoices = new();
    public List<Doc> docs = new(); public List<Work> works = new(); public List<CashMove> cash = new();
}

static class S {
    public static Db db; public static string files; public static int nextId = 1;
    public static List<Move> moves = new();
    public static Dictionary<string, string> tokens = new();

    public static void Load(string seed, string filesDir) {
        files = filesDir; Directory.CreateDirectory(files);
        db = JsonSerializer.Deserialize<Db>(File.ReadAllText(seed), Opt);
        var start = DateTime.Today.AddDays(-90);
        foreach (var s in db.stock)
            moves.Add(new Move { date = start, code = s.code, warehouse = s.warehouse, qty = s.qty, type_name = "INVENTARIO INICIAL", description = "Carga inicial" });
        var seedDocs = db.docs; db.docs = new();
        foreach (var d in seedDocs) Docs.LoadSeed(d);
        foreach (var w in db.works) w.received = DateTime.Today.AddDays(-w.daysAgo).AddHours(10);
    }

    public static string NewId() => (nextId++).ToString();
    public static User UserOf(string username) => db.users.FirstOrDefault(u => u.username == username);
    public static string SalesWh(string username) {
        var st = db.stores.FirstOrDefault(s => s.code == UserOf(username)?.store);
        return st?.sales_warehouse is { Length: > 0 } w ? w : db.warehouses.FirstOrDefault()?.id ?? "";
    }
    public static double Stock(string code, string wh = null) =>
        moves.Where(m => Eq(m.code, code) && (wh == null || m.warehouse == wh)).Sum(m => m.qty);

    /// <summary>A product by its code, then by barcode or provider code, then by alias (related code).</summary>
    public static Product Find(string c) {
        c = (c ?? "").Trim();
        if (c == "") return null;
        return db.products.FirstOrDefault(p => Eq(p.code, c))
            ?? db.products.FirstOrDefault(p => p.barcodes.Any(b => Eq(b, c)) || p.providerCodes.Any(x => Eq(x.barcode, c)))
            ?? db.products.FirstOrDefault(p => p.relateds.Any(b => Eq(b, c)));
    }
    public static string ProviderName(string code) => db.providers.FirstOrDefault(p => p.code == code)?.name ?? "";

    /// <summary>Closed, not nullified purchase-order lines of a product, oldest first.</summary>
    public static List<(Doc d, Line l)> Buys(string code) =>
        db.docs.Where(d => d.type == 12 && d.closed == 1 && d.nullified == 0).OrderBy(d => d.closedAt)
            .SelectMany(d => d.lines.Where(l => Eq(l.code, code)).Select(l => (d, l))).ToList();

    /// <summary>The product as /product and /product2 answer it (keys of contract section 2 plus the line extras).</summary>
    public static Dictionary<string, object> ProductObj(Product p, HttpRequest r) => ProductObj(p, SalesWh(Me(r)), r);
    public static Dictionary<string, object> ProductObj(Product p, string wh, HttpRequest r) {
        var buys = Buys(p.code);
        double q = buys.Sum(b => b.l.quantity);
        return new() {
            ["code"] = p.code, ["description"] = p.description, ["price"] = Int(p.price), ["description_web"] = p.description_web,
            ["priceweb"] = Int(p.priceweb), ["family"] = p.family, ["family2"] = p.family2, ["family3"] = p.family3, ["grupo"] = p.grupo,
            ["enableSales"] = p.enableSales, ["enableWeb"] = p.enableWeb, ["packageQuantity"] = p.packageQuantity,
            ["image"] = p.image, ["imageurl"] = r == null ? "" : ImageUrl(p.image, r), ["provider"] = p.provider, ["provider_name"] = ProviderName(p.provider),
            ["lastPurchased"] = buys.Count > 0 ? Int(buys[^1].l.finalprice) : Int(p.cost),
            ["pondCost"] = q > 0 ? Int(buys.Sum(b => b.l.quantity * b.l.finalprice) / q) : Int(p.cost),
            ["stock"] = Int(Stock(p.code, wh)), ["stock_total"] = Int(Stock(p.code)),
            ["parent_code"] = db.products.FirstOrDefault(x => x.relateds.Any(c => Eq(c, p.code)))?.code ?? "",
            ["prices"] = p.prices.Select(t => new { t.type, qty = t.qty, price = t.price }).ToList(),
            ["inventory"] = db.warehouses.Select(w => new { code = w.id, w.name, qty = Int(Stock(p.code, w.id)) }).ToList(),
            ["barcodes"] = p.barcodes.Select(b => new { barcode = b }).ToList(),
            ["alias"] = p.relateds.Select(a => new { alias = a }).ToList(),
        };
    }
    public static string ImageUrl(string image, HttpRequest r) =>
        image != "" && File.Exists(Path.Combine(files, Path.GetFileName(image))) ? $"{r.Scheme}://{r.Host}/files/{image}" : "";
    public static string Me(HttpRequest r) => r.HttpContext.Items["user"] as string ?? "";
}

// ---------------------------------------------------------------- helpers
static class H {
    public static readonly JsonSerializerOptions Opt = new() {
        IncludeFields = true, PropertyNamingPolicy = null, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        NumberHandling = JsonNumberHandling.AllowReadingFromString, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true,
    };
    public static IResult J(object o) => Results.Text(JsonSerializer.Serialize(o, Opt), "application/json; charset=utf-8");
    public static IResult Err(string m) => J(new { error = m });
    public static IResult Ok(string m = "OK") => J(new { ok = "1", message = m });
    public static string F(HttpRequest r, string k) => r.HasFormContentType ? r.Form[k].ToString() : "";
    public static bool Has(HttpRequest r, string k) => r.HasFormContentType && r.Form.ContainsKey(k);
    public static string Q(HttpRequest r, string k) => r.Query[k].ToString().Trim();
    /// <summary>A number sent in either culture ("1,5" or "1.5"); anything else is 0.</summary>
    public static double Num(string s) =>
        double.TryParse((s ?? "").Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;
    public static double Num(JsonNode n) => n == null ? 0 : Num(n.ToString());
    public static int Int(double d) => (int)Math.Round(d, MidpointRounding.AwayFromZero);
    public static bool Eq(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
    public static bool Like(string field, string filter) => filter == "" || (field ?? "").Contains(filter, StringComparison.OrdinalIgnoreCase);
    /// <summary>A RUT as the client's masked boxes send it ("_" prompts, no literals) or as stored: digits and check digit only.</summary>
    public static string Rut(string s) => (s ?? "").Replace("_", "").Replace(".", "").Replace("-", "");
    public static JsonArray Arr(string s) { try { return JsonNode.Parse(s) as JsonArray ?? new(); } catch { return new(); } }
    public static string Es(DateTime d) => d.ToString("dd-MM-yyyy");
    public static string Hm(DateTime d) => d.ToString("HH:mm");
    /// <summary>A yyyy-MM-dd (or dd-MM-yyyy, yyyyMMdd) date; the fallback when empty or unreadable. Answers never carry
    /// ISO-like dates: the client's Newtonsoft would turn them into DateTime values.</summary>
    public static DateTime Day(string s, DateTime fallback) =>
        DateTime.TryParseExact(s, new[] { "yyyy-MM-dd", "dd-MM-yyyy", "yyyyMMdd", "yyyy/MM/dd", "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : fallback;
    public static string Active(string a) => a == "1" ? "Activo" : "Inactivo";
}

// ---------------------------------------------------------------- master data routes
static class Master {
    // Modules and tools of Modulos (tool ids of Modulos.openTool; "28" is the Cotizador price-column permission).
    static readonly (string mod, string modName, string id, string name, string icon, string main)[] Tools = {
        ("1", "Productos", "1", "Nuevo producto", "new_file", "1"), ("1", "Productos", "2", "Buscar producto", "search", "1"),
        ("1", "Productos", "10", "Imprimir código de barras", "barcode", "1"), ("1", "Productos", "4", "Kardex", "product", "1"),
        ("1", "Productos", "23", "Fusionar productos", "product", "1"),
        ("2", "Inventario", "3", "Bodegas", "wrench", "1"), ("2", "Inventario", "6", "Ubicaciones", "wrench", "1"),
        ("2", "Inventario", "8", "Ingreso de mercancías", "right_arrow", "1"), ("2", "Inventario", "9", "Salida de mercancías", "left_arrow", "1"),
        ("2", "Inventario", "24", "Subcategorías", "wrench", "1"), ("2", "Inventario", "25", "Categorías", "wrench", "1"),
        ("3", "Ventas", "13", "Clientes", "user", "1"), ("3", "Ventas", "14", "Devoluciones", "left_arrow", "1"),
        ("3", "Ventas", "20", "Reporte de ventas", "printer", "1"), ("3", "Ventas", "26", "Reporte semanal", "printer", "1"),
        ("3", "Ventas", "5", "Opción 5 (no disponible)", "discount", "1"), ("3", "Ventas", "7", "Opción 7 (no disponible)", "discount", "1"),
        ("4", "Compras", "16", "Proveedores", "agent", "1"), ("4", "Compras", "17", "Compras", "new_file", "1"),
        ("4", "Compras", "19", "Devolución a proveedor", "left_arrow", "1"), ("4", "Compras", "21", "Reporte de compras", "printer", "1"),
        ("5", "Administración", "11", "Usuarios", "user1", "1"), ("5", "Administración", "12", "Vendedores", "user", "1"),
        ("5", "Administración", "27", "Sucursales", "wrench", "1"), ("5", "Administración", "28", "Editar precio en cotizador", "discount", "0"),
        ("5", "Administración", "0", "Salir", "right_arrow", "1"),
    };
    static Db db => S.db;

    public static void Map(WebApplication app) {
        app.MapPost("/login", (HttpRequest r) => {
            var u = db.users.FirstOrDefault(x => x.username == F(r, "username").Trim() && x.passwd == F(r, "passwd") && x.active == "1");
            if (u == null) return Err("Usuario o contraseña incorrectos");
            var tok = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            S.tokens[tok] = u.username;
            var c = db.company;
            return J(new Dictionary<string, string> {
                ["token"] = tok, ["rut"] = c.rut, ["razonsocial"] = c.razonsocial, ["direccion"] = c.direccion, ["fono"] = c.fono,
                ["comuna"] = c.comuna, ["ciudad"] = c.ciudad, ["region"] = c.region, ["giro"] = c.giro,
                ["vendedorNombre"] = u.name, ["vendedorUsuario"] = u.username, ["rolNombre"] = RoleName(u.role), ["rolID"] = u.role,
                ["admin"] = u.role == "3" ? "1" : "0", ["footer"] = c.footer, ["leyredondeo"] = c.leyredondeo, ["howuseprice"] = c.howuseprice,
            });
        });
        app.MapGet("/permission/{username}", (string username) => {
            var u = S.UserOf(username);
            if (u == null) return J(Array.Empty<object>());
            return J(Tools.GroupBy(t => (t.mod, t.modName)).Select(g => new {
                id = g.Key.mod, name = g.Key.modName,
                items = g.Select(t => new { id = t.id, name = t.name, icon = t.icon, can = u.perms.Contains(t.id) ? "1" : "0", isMain = t.main }).ToList(),
            }));
        });
        app.MapGet("/supervisor/{code}", (string code) => {
            var s = db.supervisors.FirstOrDefault(x => x.id == code.Trim());
            return s == null ? Err("Código de supervisor inválido") : J(new { ok = "1", code = s.id, name = s.name });
        });

        MapProducts(app);
        MapParty(app, "customers", db.customers, "Cliente");
        MapParty(app, "providers", db.providers, "Proveedor");
        app.MapGet("/countys", () => J(db.countys));
        app.MapGet("/lines", () => J(db.familys));
        app.MapGet("/groups", () => J(db.categorys));
        app.MapGet("/subgroups", () => J(db.categorys));
        MapCat(app, "categorys", db.categorys, p => new[] { p.family2, p.family3 }, (p, from, to) => {
            if (p.family2 == from) p.family2 = to;
            if (p.family3 == from) p.family3 = to;
        });
        MapCat(app, "familys", db.familys, p => new[] { p.family }, (p, from, to) => { if (p.family == from) p.family = to; });

        // sellers
        app.MapGet("/sellers", () => J(db.sellers.Select(SellerObj)));
        app.MapGet("/sellers/{code}", (string code) => db.sellers.FirstOrDefault(s => s.username == code) is { } s ? J(SellerObj(s)) : Err("Vendedor no existe"));
        app.MapPost("/sellers/save", (HttpRequest r) => {
            var code = F(r, "code").Trim();
            if (code == "" || code == "-1") return Err("Debe indicar el código del vendedor");
            var s = db.sellers.FirstOrDefault(x => x.username == code);
            if (s != null && F(r, "mode") == "NEW") return Err($"El vendedor {code} ya existe");
            if (s == null) db.sellers.Add(s = new Seller { username = code });
            s.name = F(r, "name").Trim(); s.active = F(r, "active") == "0" ? "0" : "1";
            return J(SellerObj(s));
        });
        app.MapPost("/sellers/delete", (HttpRequest r) =>
            db.sellers.RemoveAll(s => s.username == F(r, "username")) > 0 ? Ok() : Err("Vendedor no existe"));

        // users
        app.MapGet("/users", () => J(db.users.Select(UserObj)));
        app.MapGet("/users/{code}", (string code) => S.UserOf(code) is { } u ? J(UserObj(u)) : Err("Usuario no existe"));
        app.MapPost("/users/save", (HttpRequest r) => {
            var code = F(r, "code").Trim();
            if (code == "") return Err("Debe indicar el nombre de usuario");
            var rn = F(r, "rolename").Trim();
            var role = db.roles.FirstOrDefault(x => x.id == rn || Eq(x.name, rn));
            if (role == null) return Err("Perfil no existe");
            var u = S.UserOf(code);
            if (u != null && F(r, "mode") == "NEW") return Err($"El usuario {code} ya existe");
            if (u == null) {
                if (F(r, "passwd") == "") return Err("Debe indicar la contraseña");
                db.users.Add(u = new User { username = code, card = "USR" + (db.users.Count + 1).ToString("D4") });
            }
            u.name = F(r, "name").Trim(); u.email = F(r, "email").Trim(); u.active = F(r, "active") == "0" ? "0" : "1";
            u.role = role.id; u.store = F(r, "store").Trim();
            if (F(r, "passwd") != "") u.passwd = F(r, "passwd");
            if (Has(r, "perms")) u.perms = Arr(F(r, "perms")).Select(x => x?.ToString()).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
            return J(UserObj(u));
        });
        app.MapPost("/users/delete", (HttpRequest r) => {
            if (F(r, "username") == S.Me(r)) return Err("No puede eliminar su propio usuario");
            return db.users.RemoveAll(u => u.username == F(r, "username")) > 0 ? Ok() : Err("Usuario no existe");
        });

        // stores
        app.MapGet("/stores", () => J(db.stores));
        app.MapPost("/stores/save", (HttpRequest r) => {
            var code = F(r, "code").Trim();
            if (code == "") code = (db.stores.Select(s => (int)Num(s.code)).DefaultIfEmpty(0).Max() + 1).ToString();
            if (F(r, "name").Trim() == "") return Err("Debe indicar el nombre");
            var wh = F(r, "sales_warehouse").Trim();
            if (wh != "" && !db.warehouses.Any(w => w.id == wh)) return Err("Bodega de venta no existe");
            var s = db.stores.FirstOrDefault(x => x.code == code);
            if (s == null) db.stores.Add(s = new Store { code = code });
            s.name = F(r, "name").Trim(); s.sales_warehouse = wh; s.address = F(r, "address").Trim();
            s.county = County(F(r, "county")); s.phone = F(r, "phone").Trim(); s.fiscal_code = F(r, "fiscal_code").Trim();
            return J(s);
        });
        app.MapPost("/stores/remove", (HttpRequest r) => {
            var code = F(r, "code");
            if (db.users.Any(u => u.store == code)) return Err("La sucursal tiene usuarios asignados");
            return db.stores.RemoveAll(s => s.code == code) > 0 ? Ok() : Err("Sucursal no existe");
        });

        // warehouses and locations
        app.MapGet("/warehouses", () => J(db.warehouses.Select(w => new { code = w.id, w.name })));
        app.MapPost("/warehouses/save", (HttpRequest r) => {
            var code = F(r, "code").Trim();
            if (code == "" || F(r, "name").Trim() == "") return Err("Debe indicar código y nombre");
            var w = db.warehouses.FirstOrDefault(x => x.id == code);
            if (w != null && F(r, "mode") == "NEW") return Err($"La bodega {code} ya existe");
            if (w == null) db.warehouses.Add(w = new Named { id = code });
            w.name = F(r, "name").Trim();
            return J(new { code = w.id, w.name });
        });
        app.MapPost("/warehouses/remove", (HttpRequest r) => {
            var code = F(r, "code");
            if (db.stores.Any(s => s.sales_warehouse == code)) return Err("La bodega es la bodega de venta de una sucursal");
            if (db.locations.Any(l => l.warehouse_code == code)) return Err("La bodega tiene ubicaciones");
            if (db.products.Any(p => S.Stock(p.code, code) != 0)) return Err("La bodega tiene stock");
            return db.warehouses.RemoveAll(w => w.id == code) > 0 ? Ok() : Err("Bodega no existe");
        });
        app.MapGet("/warehouses-location", () => J(db.locations));
        app.MapGet("/warehouses-location/{warehouse}", (string warehouse) => J(db.locations.Where(l => l.warehouse_code == warehouse)));
        app.MapPost("/warehouses-location/save", (HttpRequest r) => {
            string code = F(r, "code").Trim(), wh = F(r, "warehouse_code").Trim();
            if (!db.warehouses.Any(w => w.id == wh)) return Err("Bodega no existe");
            if (code == "" || code.Contains('-') || code.Contains(',')) return Err("Código de ubicación inválido");
            var l = db.locations.FirstOrDefault(x => x.code == code && x.warehouse_code == wh);
            if (l != null && F(r, "mode") == "NEW") return Err($"La ubicación {code} ya existe");
            if (l == null) db.locations.Add(l = new Location { code = code, warehouse_code = wh });
            l.name = F(r, "name").Trim();
            return J(l);
        });
        app.MapPost("/warehouses-location/remove", (HttpRequest r) => {
            string code = F(r, "code"), wh = F(r, "warehouse_code");
            if (db.locations.RemoveAll(l => l.code == code && l.warehouse_code == wh) == 0) return Err("Ubicación no existe");
            foreach (var p in db.products) p.ubicas.RemoveAll(u => u.code == code && u.warehouse_code == wh);
            return Ok();
        });
    }

    static string RoleName(string id) => db.roles.FirstOrDefault(r => r.id == id)?.name ?? "";
    /// <summary>A county sent as a /countys id or as its name is stored by name.</summary>
    static string County(string c) => db.countys.FirstOrDefault(x => x.id == c.Trim())?.name ?? c.Trim();
    static object SellerObj(Seller s) {
        var mine = S.db.docs.Where(d => d.type == 1 && d.closed == 1 && d.sellercode == s.username).ToList();
        return new {
            s.username, s.name, s.active, active_name = Active(s.active),
            total_hoy = Int(mine.Where(d => d.closedAt.Date == DateTime.Today).Sum(d => d.total)),
            total_mes = Int(mine.Where(d => d.closedAt.Year == DateTime.Today.Year && d.closedAt.Month == DateTime.Today.Month).Sum(d => d.total)),
        };
    }
    static object UserObj(User u) => new {
        u.username, u.name, u.email, u.active, active_name = Active(u.active), rolID = u.role, role_name = RoleName(u.role),
        u.card, u.store, store_name = db.stores.FirstOrDefault(s => s.code == u.store)?.name ?? "", u.perms,
    };

    static void MapParty(WebApplication app, string route, List<Party> list, string what) {
        app.MapGet("/" + route, (HttpRequest r) => {
            string code = Q(r, "code"), name = Q(r, "name");
            return J(list.Where(p => Like(Rut(p.code), Rut(code)) && Like(p.name, name)).OrderBy(p => p.name));
        });
        app.MapGet($"/{route}/{{code}}", (string code) => list.FirstOrDefault(p => Eq(p.code, code.Replace(".", ""))) is { } p ? J(p) : Err($"{what} {code} no existe"));
        app.MapPost($"/{route}/save", (HttpRequest r) => {
            var code = F(r, "code").Trim().ToUpperInvariant().Replace(".", "");
            if (code == "") return Err("Debe indicar el RUT");
            if (F(r, "name").Trim() == "") return Err("Debe indicar el nombre");
            var p = list.FirstOrDefault(x => Eq(x.code, code));
            if (p == null) list.Add(p = new Party { code = code });
            p.name = F(r, "name").Trim(); p.activity = F(r, "activity").Trim(); p.address = F(r, "address").Trim();
            p.county = County(F(r, "county")); p.city = F(r, "city").Trim(); p.contact = F(r, "contact").Trim();
            p.phone = F(r, "phone").Trim(); p.cellphone = F(r, "cellphone").Trim(); p.email = F(r, "email").Trim(); p.notes = F(r, "notes").Trim();
            if (Has(r, "credit")) p.credit = Int(Num(F(r, "credit"))).ToString();
            if (Has(r, "bestprice")) p.bestprice = F(r, "bestprice") == "1" ? "1" : "0";
            return J(p);
        });
    }

    static void MapCat(WebApplication app, string route, List<Named> list, Func<Product, string[]> ids, Action<Product, string, string> move) {
        object Obj(Named c) => new { c.id, c.name, total = db.products.Count(p => ids(p).Contains(c.id)) };
        app.MapGet("/" + route, () => J(list.Select(Obj)));
        app.MapGet($"/{route}/{{id}}", (string id) => list.FirstOrDefault(c => c.id == id) is { } c ? J(Obj(c)) : Err("No existe"));
        app.MapPost($"/{route}/save", (HttpRequest r) => {
            string id = F(r, "id").Trim(), name = F(r, "name").Trim();
            if (name == "") return Err("Debe indicar el nombre");
            if (list.Any(c => Eq(c.name, name) && c.id != id)) return Err("Ya existe ese nombre");
            var c = list.FirstOrDefault(x => x.id == id);
            if (c == null) list.Add(c = new Named { id = id != "" ? id : (list.Select(x => (int)Num(x.id)).DefaultIfEmpty(0).Max() + 1).ToString() });
            c.name = name;
            return J(Obj(c));
        });
        app.MapPost($"/{route}/remove", (HttpRequest r) => {
            var id = F(r, "id");
            if (list.RemoveAll(c => c.id == id) == 0) return Err("No existe");
            foreach (var p in db.products) move(p, id, "");
            return Ok();
        });
        app.MapPost($"/{route}/move", (HttpRequest r) => {
            var from = list.FirstOrDefault(c => Eq(c.name, F(r, "from")));
            var to = list.FirstOrDefault(c => Eq(c.name, F(r, "to")));
            if (from == null || to == null) return Err("Seleccione origen y destino existentes");
            var n = db.products.Count(p => ids(p).Contains(from.id));
            foreach (var p in db.products) move(p, from.id, to.id);
            return Ok($"{n} productos movidos");
        });
    }

    static void MapProducts(WebApplication app) {
        IResult One(string code, HttpRequest r) => S.Find(code) is { } p ? J(S.ProductObj(p, r)) : Err($"Producto {code} no existe");
        app.MapGet("/product/{code}", (string code, HttpRequest r) => One(code, r));
        app.MapGet("/product2/{code}", (string code, HttpRequest r) => {
            var p = S.Find(code);
            if (p == null) return Err($"Producto {code} no existe");
            if (Q(r, "moduloventas") == "1" && p.enableSales != "1") return Err($"Producto {p.code} no habilitado para la venta");
            return J(S.ProductObj(p, r));
        });
        // Search of BuscarProducto: every filter optional; order = a product key, flow = ASC|DESC.
        app.MapGet("/product", (HttpRequest r) => {
            string code = Q(r, "code"), desc = Q(r, "description"), line = Q(r, "line"), grp = Q(r, "group"), sub = Q(r, "subgroup"), prov = Q(r, "provider");
            var byCode = code == "" ? null : S.Find(code);
            var words = desc.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var rows = db.products.Where(p => (code == "" || Like(p.code, code) || p == byCode) && words.All(w => Like(p.description, w))
                && (line == "" || p.family == line) && (grp == "" || p.family2 == grp) && (sub == "" || p.family3 == sub) && (prov == "" || p.provider == prov))
                .Select(p => S.ProductObj(p, r)).ToList();
            var order = Q(r, "order");
            if (order != "" && rows.Count > 0 && rows[0].ContainsKey(order)) {
                rows = rows.OrderBy(x => x[order] is int i ? i.ToString("D12") : x[order]?.ToString()).ToList();
                if (Q(r, "flow").Equals("DESC", StringComparison.OrdinalIgnoreCase)) rows.Reverse();
            }
            return J(rows.Take(300));
        });
        app.MapGet("/product-newcode", () => J(new { code = NewCode() }));
        app.MapGet("/product-pricing/{code}", (string code) =>
            J(S.Find(code)?.prices.Select(t => new { t.type, qty = t.qty.ToString(CultureInfo.InvariantCulture), price = t.price.ToString(CultureInfo.InvariantCulture) }) ?? Enumerable.Empty<object>()));
        app.MapGet("/product-related/{code}", (string code) => J(S.Find(code)?.relateds.Select(a => new { alias = a }) ?? Enumerable.Empty<object>()));
        app.MapGet("/product-generic/{code}", (string code) => J(S.Find(code)?.barcodes.Select(b => new { barcode = b }) ?? Enumerable.Empty<object>()));
        app.MapGet("/product-providers/{code}", (string code) =>
            J(S.Find(code)?.providerCodes.Select(x => new { x.provider, provider_name = S.ProviderName(x.provider), x.barcode }) ?? Enumerable.Empty<object>()));
        app.MapGet("/product-buys/{code}", (string code) => {
            var p = S.Find(code);
            if (p == null) return J(Array.Empty<object>());
            return J(S.Buys(p.code).AsEnumerable().Reverse().Select(b => new {
                date_es = Es(b.d.closedAt), customerName = b.d.customerName, invoice = b.d.comment, folio = b.d.folio,
                qty = Int(b.l.quantity).ToString(), finalprice = Int(b.l.finalprice),
            }));
        });
        app.MapGet("/product-location/{code}", (string code) => J(S.Find(code)?.ubicas.Select(u => new {
            u.warehouse_code, location_code = u.code,
            name = db.locations.FirstOrDefault(l => l.code == u.code && l.warehouse_code == u.warehouse_code)?.name ?? u.name,
        }) ?? Enumerable.Empty<object>()));
        app.MapGet("/product-inventory/{code}", (string code) => {
            var p = S.Find(code);
            if (p == null) return J(Array.Empty<object>());
            return J(db.warehouses.Select(w => new { warehouse_code = w.id, warehouse_name = w.name, quantity = Int(S.Stock(p.code, w.id)) }));
        });

        app.MapPost("/product/save", (HttpRequest r) => {
            var code = F(r, "code").Trim().ToUpperInvariant();
            if (code == "") code = NewCode();
            if (F(r, "description").Trim() == "") return Err("Debe indicar la descripción");
            var p = db.products.FirstOrDefault(x => Eq(x.code, code));
            if (p == null) {
                if (S.Find(code) is { } other) return Err($"El código {code} ya es código de barras o alias de {other.code}");
                db.products.Add(p = new Product { code = code });
            }
            p.description = F(r, "description").Trim(); p.price = Num(F(r, "price"));
            p.description_web = F(r, "descriptionweb").Trim(); p.priceweb = Num(F(r, "priceweb"));
            p.family = F(r, "line"); p.family2 = F(r, "group"); p.family3 = F(r, "subgroup"); p.provider = F(r, "provider");
            // The client sends the two flags crossed (Api.guardarProducto): cross them back.
            p.enableSales = F(r, "enableWeb") == "1" ? "1" : "0";
            p.enableWeb = F(r, "enableSales") == "1" ? "1" : "0";
            p.grupo = F(r, "grupoWeb").Trim(); p.image = F(r, "image").Trim();
            if (Has(r, "packageQuantity")) p.packageQuantity = (int)Num(F(r, "packageQuantity"));
            if (Has(r, "ubicas"))
                p.ubicas = F(r, "ubicas").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(u => u.Trim().Split('-', 3))
                    .Where(a => a.Length >= 2).Select(a => new Location { warehouse_code = a[0], code = a[1], name = a.Length > 2 ? a[2] : "" }).ToList();
            if (Has(r, "prices"))
                p.prices = Arr(F(r, "prices")).Select(t => new Tier { type = t?["type"]?.ToString() ?? "Desde", qty = Num(t?["qty"]), price = Num(t?["price"]) })
                    .Where(t => t.qty > 0).OrderBy(t => t.qty).ToList();
            if (Has(r, "relateds"))
                p.relateds = Arr(F(r, "relateds")).Select(t => t?["product_code"]?.ToString().Trim() ?? "")
                    .Where(c => c != "" && !Eq(c, p.code)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            return J(S.ProductObj(p, r));
        });
        app.MapPost("/product/remove", (HttpRequest r) => {
            var p = db.products.FirstOrDefault(x => Eq(x.code, F(r, "code")));
            if (p == null) return Err("Producto no existe");
            if (S.Stock(p.code) != 0) return Err("El producto tiene stock");
            db.products.Remove(p);
            return Ok();
        });
        // Mix: the stock, barcodes and aliases of every code go to the final code; the other codes become its aliases.
        app.MapPost("/product/mix", (HttpRequest r) => {
            var final = db.products.FirstOrDefault(x => Eq(x.code, F(r, "code")));
            if (final == null) return Err("Código final no existe");
            var codes = Arr(F(r, "mix")).Select(x => x?.ToString() ?? "").Where(c => !Eq(c, final.code)).ToList();
            var others = codes.Select(c => db.products.FirstOrDefault(x => Eq(x.code, c))).ToList();
            if (others.Count == 0) return Err("No hay productos para fusionar");
            if (others.Any(o => o == null)) return Err("Uno de los códigos no existe");
            foreach (var o in others) {
                foreach (var w in db.warehouses) {
                    var q = S.Stock(o.code, w.id);
                    if (q == 0) continue;
                    S.moves.Add(new Move { date = DateTime.Now, code = o.code, warehouse = w.id, qty = -q, type_name = "FUSION", description = "Fusionado en " + final.code });
                    S.moves.Add(new Move { date = DateTime.Now, code = final.code, warehouse = w.id, qty = q, type_name = "FUSION", description = "Desde " + o.code });
                }
                final.barcodes.AddRange(o.barcodes); final.providerCodes.AddRange(o.providerCodes);
                final.relateds.AddRange(o.relateds.Append(o.code));
                final.relateds = final.relateds.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                db.products.Remove(o);
            }
            return J(S.ProductObj(final, r));
        });
        app.MapPost("/product-related/add-code", (HttpRequest r) => {
            var p = db.products.FirstOrDefault(x => Eq(x.code, F(r, "code")));
            var child = F(r, "child").Trim().ToUpperInvariant();
            if (p == null) return Err("Producto no existe");
            if (child == "" || Eq(child, p.code)) return Err("Código inválido");
            if (p.relateds.Any(c => Eq(c, child))) return Err("El código ya está asociado");
            p.relateds.Add(child);
            return Ok();
        });
        app.MapPost("/product-related/del-code", (HttpRequest r) => {
            var p = db.products.FirstOrDefault(x => Eq(x.code, F(r, "code")));
            if (p == null) return Err("Producto no existe");
            return p.relateds.RemoveAll(c => Eq(c, F(r, "child"))) > 0 ? Ok() : Err("El código no está asociado");
        });
        // provider "@" = a generic barcode (/product-generic); any other = that provider's code for the product.
        app.MapPost("/provider/add-code", (HttpRequest r) => {
            var p = db.products.FirstOrDefault(x => Eq(x.code, F(r, "code")));
            string bc = F(r, "barcode").Trim(), prov = F(r, "provider").Trim();
            if (p == null) return Err("Producto no existe");
            if (bc == "") return Err("Indique código");
            if (S.Find(bc) is { } other) return Err($"El código {bc} ya pertenece al producto {other.code}");
            if (prov == "@" || prov == "") p.barcodes.Add(bc); else p.providerCodes.Add(new ProvCode { provider = prov, barcode = bc });
            return Ok();
        });
        app.MapPost("/provider/del-code", (HttpRequest r) => {
            var p = db.products.FirstOrDefault(x => Eq(x.code, F(r, "code")));
            string bc = F(r, "barcode").Trim();
            if (p == null) return Err("Producto no existe");
            return p.barcodes.RemoveAll(b => Eq(b, bc)) + p.providerCodes.RemoveAll(x => Eq(x.barcode, bc)) > 0 ? Ok() : Err("El código no está asociado");
        });
        app.MapPost("/upload-file", (HttpRequest r) => {
            var f = r.HasFormContentType ? r.Form.Files["upload"] : null;
            if (f == null || f.Length == 0) return Err("No se recibió archivo");
            var ext = Path.GetExtension(f.FileName).ToLowerInvariant();
            var name = "img_" + Convert.ToHexString(RandomNumberGenerator.GetBytes(6)).ToLowerInvariant() + (ext is ".jpg" or ".jpeg" or ".png" or ".gif" or ".bmp" ? ext : ".jpg");
            using (var fs = File.Create(Path.Combine(S.files, name))) f.CopyTo(fs);
            return J(new { bname = name, url = S.ImageUrl(name, r) });
        });
        app.MapGet("/scrap-image", (HttpRequest r) => {
            var p = S.Find(Q(r, "code"));
            var url = p == null ? "" : S.ImageUrl(p.image, r);
            return url == "" ? Err("No se encontró imagen para el código " + Q(r, "code")) : J(new { bname = p.image, url });
        });
    }

    static string NewCode() => (db.products.Select(p => long.TryParse(p.code, out var n) && p.code.Length < 8 ? n : 0).DefaultIfEmpty(1000).Max() + 1).ToString();
}
