// Stand-in for the POS back end, for running and testing the client locally: documents (quotes and
// sales, purchase orders, goods in/out, returns), stock moves and kardex, work orders, cash and
// reports. Document types: 1 quote/sale (subtype 3 boleta electrónica, 4 factura, 5 boleta manual),
// 12 purchase order, 13 goods in, 14 customer return (folio "DV" + 6 digits), 15 goods out,
// 16 goods returned to a supplier.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using static H;

class Line { public int lineNo; public string code = "", description = ""; public double price, total, quantity, porc, discount, finalprice, salePrice, delivery; }
class Doc {
    public string id = "", folio = "", username = "", sellercode = "", sellername = "", idref = "", comment = "",
        customerCode = "", customerName = "", customerCity = "", customerCounty = "", customerAddress = "", customerActivity = "",
        customerContact = "", customerEmail = "", customerPhone = "", customerCellphone = "",
        fiscal_num = "", card_num = "", check_num = "", cashier = "", delivery_by = "", warehouse = "";
    public int type, subtype, discountType, ot, closed, print1, nullified, fiscal_code, daysAgo;
    public double subtotal, neto, tax, total, discounts, porc, cash, card, check, transfer, credit;
    public DateTime created, closedAt;
    public List<Line> lines = new();
}
class Work {
    public string id = "", customer_code = "", customer_name = "", customer_email = "", customer_phone = "", customer_item = "",
        description = "", delivered_at = "", sellercode = "", sellername = "";
    public double price; public int daysAgo; public DateTime received;
}

static class Docs {
    static Db db => S.db;
    static List<Doc> docs => S.db.docs;
    // Text fields that /sales/save copies as they come.
    static readonly string[] TextFields = { "sellercode", "sellername", "idref", "comment", "customerCode", "customerName", "customerCity",
        "customerCounty", "customerAddress", "customerActivity", "customerContact", "customerEmail", "customerPhone", "customerCellphone" };

    public static void Map(WebApplication app) {
        app.MapPost("/sales/save", Save);
        // n = current folio +/- 1 (0 when none) or a typed folio. An existing folio answers itself; otherwise the
        // nearest quote in that direction (BACK from 0 or less = the last one). onlyClosed=1: issued ones only.
        app.MapGet("/sales/preorder/{n}", (string n, HttpRequest r) => {
            var dir = Q(r, "direction").ToUpperInvariant();
            var list = docs.Where(d => d.type == 1 && d.nullified == 0 && (Q(r, "onlyClosed") != "1" || d.closed == 1)).ToList();
            var exact = list.FirstOrDefault(d => d.folio == n.Trim());
            if (exact != null) return J(Render(exact));
            if (!long.TryParse(n, out var k) || dir == "") return Err($"Folio {n} no existe");
            static long N(Doc d) => long.TryParse(d.folio, out var x) ? x : 0;
            var found = dir == "BACK" ? list.Where(d => k <= 0 || N(d) <= k).OrderByDescending(N).FirstOrDefault()
                                      : list.Where(d => N(d) >= k).OrderBy(N).FirstOrDefault();
            return found == null ? Err(dir == "BACK" ? "Primer folio" : "Ultimo folio") : J(Render(found));
        });
        app.MapGet("/sales/validate/{folio}", (string folio) => Quote(folio) is not { } d ? Err($"Folio {folio} no existe")
            : CanClose(d) is { } e ? Err(e) : J(Render(d)));
        app.MapPost("/sales/closeWithPaymentV2/{folio}", CloseWithPayment);
        app.MapPost("/sales/closeWithPayment/{folio}", CloseWithPayment);
        app.MapGet("/sales/close/{folio}", (string folio, HttpRequest r) => {
            var d = Quote(folio);
            if (d == null) return Err($"Folio {folio} no existe");
            if (CanClose(d) is { } e) return Err(e);
            Close(d, S.Me(r), DateTime.Now, "");
            return J(Render(d));
        });
        app.MapGet("/sales/print1/{id}", (string id) => {
            var d = docs.FirstOrDefault(x => x.id == id);
            if (d == null) return Err("Documento no existe");
            d.print1 = 1;
            return J(Render(d));
        });
        app.MapPost("/sales/delivery", (HttpRequest r) => {
            var d = docs.FirstOrDefault(x => x.id == F(r, "id"));
            if (d == null) return Err("Documento no existe");
            foreach (var t in Arr(F(r, "lines"))) {
                var l = d.lines.FirstOrDefault(x => x.lineNo == (int)Num(t?["line_pos"]) && Eq(x.code, t?["code"]?.ToString()));
                if (l != null) l.delivery = Num(t["delivery"]);
            }
            d.delivery_by = F(r, "delivery_by");
            return J(Render(d));
        });
        app.MapGet("/sales/returns/{code}", (string code) => {
            var v = docs.FirstOrDefault(x => x.type == 14 && Eq(x.folio, code));
            if (v == null) return Err($"Devolución {code} no existe");
            if (v.nullified == 1) return Err($"Devolución {code} anulada");
            if (Redeemed(v, null) is { } s) return Err($"Devolución {code} ya utilizada en folio {s.folio}");
            var o = Render(v);
            o["total"] = Int(Math.Abs(v.total));
            return J(o);
        });
        app.MapGet("/sales/returns-nullify/{folio}", (string folio) => {
            var v = docs.FirstOrDefault(x => x.type == 14 && Eq(x.folio, folio));
            if (v == null) return Err($"Devolución {folio} no existe");
            if (v.nullified == 1) return Err("Devolución ya anulada");
            if (Redeemed(v, null) is { } s) return Err($"Devolución ya utilizada en folio {s.folio}");
            Reverse(v, "ANULACION DEVOLUCION");
            return J(Render(v));
        });

        // purchase orders (type 12)
        app.MapGet("/orders", (HttpRequest r) => {
            string code = Q(r, "code"), name = Q(r, "name"), order = Q(r, "order"), invoice = Q(r, "folio");
            return J(docs.Where(d => d.type == 12 && Like(Rut(d.customerCode), Rut(code)) && Like(d.customerName, name) && (order == "" || d.folio == order) && Like(d.comment, invoice))
                .OrderByDescending(d => d.created).Select(d => new {
                    d.id, d.folio, d.customerCode, d.customerName, d.comment, created_at_es = Es(d.created), total = Int(d.total),
                    status_name = Status(d), d.closed, d.nullified,
                }));
        });
        app.MapGet("/orders/{folio}", (string folio) => Order(folio) is { } d ? J(Render(d)) : Err($"Pedido {folio} no existe"));
        app.MapGet("/orders/close/{folio}", (string folio, HttpRequest r) => {
            var d = Order(folio);
            if (d == null) return Err($"Pedido {folio} no existe");
            if (d.nullified == 1) return Err("Pedido anulado");
            if (d.closed == 1) return Err("Pedido ya fue procesado");
            if (d.lines.Count == 0) return Err("Pedido sin líneas");
            d.closed = 1; d.closedAt = DateTime.Now;
            Book(d, 1, "COMPRA", d.closedAt, S.SalesWh(S.Me(r)));
            foreach (var l in d.lines)   // "Nuevo P.Venta" of the purchase becomes the product's price
                if (l.salePrice > 0 && S.Find(l.code) is { } p) p.price = l.salePrice;
            return J(Render(d));
        });
        app.MapGet("/orders/nullify/{folio}", (string folio) => {
            var d = Order(folio);
            if (d == null) return Err($"Pedido {folio} no existe");
            if (d.nullified == 1) return Err("Pedido ya anulado");
            Reverse(d, "ANULACION COMPRA");
            return J(Render(d));
        });
        // Supplier invoices of the seed; Detalle items are matched to products by the supplier's code (VlrCodigo).
        app.MapGet("/invoice-dte/{rut}/{folio}", (string rut, string folio) => {
            var inv = db.invoices.FirstOrDefault(i => Eq(i.rut, rut) && Eq(i.folio, folio));
            if (inv == null) return Err("Documento no encontrado");
            var json = (JsonObject)inv.json.DeepClone();
            foreach (var it in json["Detalle"] as JsonArray ?? new JsonArray()) {
                var vc = it["VlrCodigo"]?.ToString() ?? "";
                var p = db.products.FirstOrDefault(x => x.providerCodes.Any(c => Eq(c.provider, rut) && Eq(c.barcode, vc))) ?? S.Find(vc);
                it["mycode"] = p?.code ?? vc;
                it["mydesc"] = p?.description ?? it["NmbItem"]?.ToString() ?? "";
                it["price"] = Int(p?.price ?? 0);
                foreach (var k in new[] { "QtyItem", "PrcItem", "MontoItem" }) it[k] = Int(Num(it[k]));
            }
            return J(new { rut, folio, json });
        });

        // work orders
        app.MapGet("/works", (HttpRequest r) => {
            string code = Q(r, "code"), name = Q(r, "name"), item = Q(r, "item"), id = WorkId(Q(r, "id"));
            return J(db.works.Where(w => Like(Rut(w.customer_code), Rut(code)) && Like(w.customer_name, name) && Like(w.customer_item, item) && (id == "" || w.id == id))
                .OrderByDescending(w => w.received).Select(WorkObj));
        });
        app.MapGet("/works/{folio}", (string folio) => db.works.FirstOrDefault(w => w.id == WorkId(folio)) is { } w ? J(WorkObj(w)) : Err($"OT {folio} no existe"));
        app.MapPost("/works/save", (HttpRequest r) => {
            var id = WorkId(F(r, "id"));
            var w = db.works.FirstOrDefault(x => x.id == id);
            if (id != "" && w == null) return Err($"OT {id} no existe");
            if (F(r, "customer_name").Trim() == "") return Err("Debe indicar el cliente");
            if (w == null) db.works.Add(w = new Work { id = (db.works.Select(x => (int)Num(x.id)).DefaultIfEmpty(0).Max() + 1).ToString(), received = DateTime.Now });
            foreach (var k in new[] { "customer_code", "customer_name", "customer_email", "customer_phone", "customer_item", "description", "delivered_at", "sellercode" })
                typeof(Work).GetField(k).SetValue(w, F(r, k).Trim());
            w.price = Num(F(r, "price"));
            w.sellername = db.sellers.FirstOrDefault(s => s.username == w.sellercode)?.name ?? "";
            return J(WorkObj(w));
        });

        // cash
        app.MapPost("/cash-move", (HttpRequest r) => {
            int type = (int)Num(F(r, "type")), amount = Int(Num(F(r, "amount")));
            // NuevoMovimientoCaja reads res ("OK" or not) and msg.
            if (type != 1 && type != 2) return J(new { res = "ERROR", msg = "Tipo de movimiento inválido" });
            if (amount <= 0) return J(new { res = "ERROR", msg = "Monto inválido" });
            var m = new CashMove { id = S.NewId(), username = F(r, "username") != "" ? F(r, "username") : S.Me(r), amount = amount, type = type, comments = F(r, "comments"), date = DateTime.Now };
            db.cash.Add(m);
            return J(new { res = "OK", msg = (type == 1 ? "Ingreso" : "Retiro") + " registrado: $ " + amount });
        });
        app.MapGet("/informe-caja", (HttpRequest r) => {
            var from = Day(Q(r, "desde"), DateTime.Today); var to = Day(Q(r, "hasta"), from); var user = Q(r, "username");
            var sales = docs.Where(d => d.type == 1 && d.closed == 1 && d.nullified == 0 && d.closedAt.Date >= from && d.closedAt.Date <= to && (user == "" || d.cashier == user)).ToList();
            var cm = db.cash.Where(m => m.date.Date >= from && m.date.Date <= to && (user == "" || m.username == user)).ToList();
            int efectivo = Int(sales.Sum(d => d.cash)), ingresos = cm.Where(m => m.type == 1).Sum(m => m.amount), retiros = cm.Where(m => m.type == 2).Sum(m => m.amount);
            var o = new Dictionary<string, object> {
                ["desde"] = Es(from), ["hasta"] = Es(to), ["username"] = user, ["documentos"] = sales.Count,
                ["total"] = Int(sales.Sum(d => d.total)), ["efectivo"] = efectivo, ["tarjeta"] = Int(sales.Sum(d => d.card)), ["cheque"] = Int(sales.Sum(d => d.check)),
                ["transferencia"] = Int(sales.Sum(d => d.transfer)), ["credito"] = Int(sales.Sum(d => d.credit)),
                ["ingresos"] = ingresos, ["retiros"] = retiros, ["saldo_efectivo"] = efectivo + ingresos - retiros,
            };
            if (Q(r, "detalle") == "1") {
                o["ventas"] = sales.OrderBy(d => d.closedAt).Select(d => new {
                    fecha = Es(d.closedAt), hora = Hm(d.closedAt), tipo = SubName(d.subtype), d.folio, d.fiscal_num, total = Int(d.total),
                    efectivo = Int(d.cash), tarjeta = Int(d.card), cheque = Int(d.check), transferencia = Int(d.transfer), credito = Int(d.credit),
                }).ToList();
                o["movimientos"] = cm.OrderBy(m => m.date).Select(CashObj).ToList();
            }
            return J(o);
        });

        // reports
        app.MapGet("/reporte-ventas", (HttpRequest r) => {
            var rows = SalesRows(Day(Q(r, "desde"), DateTime.Today), Day(Q(r, "hasta"), DateTime.Today), Q(r, "vendedor"),
                Q(r, "agrupa_dias") == "1", Q(r, "agrupa_vendedor") == "1", Q(r, "agrupa_documentos") == "1");
            return Q(r, "excel") == "1" ? Excel("ventas", rows) : J(rows);
        });
        // Rows (one per purchase-order line, nullified orders left out), keys: fecha, folio, factura, proveedor_rut,
        // proveedor, code, description, quantity, price (net unit cost), total, status_name, vendido (units of the
        // code sold in venta_desde..venta_hasta), stock (now, all warehouses).
        app.MapGet("/reporte-compras", (HttpRequest r) => {
            var cf = Day(Q(r, "compra_desde"), DateTime.MinValue); var ct = Day(Q(r, "compra_hasta"), DateTime.MaxValue.Date);
            var vf = Day(Q(r, "venta_desde"), DateTime.MinValue); var vt = Day(Q(r, "venta_hasta"), DateTime.MaxValue.Date);
            var prov = Q(r, "proveedor");
            var sold = docs.Where(d => d.type == 1 && d.closed == 1 && d.nullified == 0 && d.closedAt.Date >= vf && d.closedAt.Date <= vt).SelectMany(d => d.lines).ToList();
            var rows = docs.Where(d => d.type == 12 && d.nullified == 0 && d.created.Date >= cf && d.created.Date <= ct && (prov == "" || Eq(d.customerCode, prov)))
                .OrderBy(d => d.created).SelectMany(d => d.lines.Select(l => new Dictionary<string, object> {
                    ["fecha"] = Es(d.created), ["folio"] = d.folio, ["factura"] = d.comment, ["proveedor_rut"] = d.customerCode, ["proveedor"] = d.customerName,
                    ["code"] = l.code, ["description"] = l.description, ["quantity"] = Int(l.quantity), ["price"] = Int(l.finalprice), ["total"] = Int(l.total),
                    ["status_name"] = Status(d), ["vendido"] = Int(sold.Where(x => Eq(x.code, l.code)).Sum(x => x.quantity)), ["stock"] = Int(S.Stock(l.code)),
                })).ToList();
            return Q(r, "excel") == "1" ? Excel("compras", rows) : J(rows);
        });
        app.MapGet("/lastweeks", () => {
            var monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            return J(Enumerable.Range(0, 8).Select(i => monday.AddDays(-7 * i)).Select(m => new {
                id = m.ToString("yyyyMMdd"), label = $"Semana {ISOWeek.GetWeekOfYear(m)}: {Es(m)} al {Es(m.AddDays(6))}",
            }));
        });
        app.MapGet("/reporte-ventas-semana", (HttpRequest r) => {
            var m = Day(Q(r, "semana"), DateTime.MinValue);
            if (m == DateTime.MinValue) return Err("Semana inválida");
            var es = CultureInfo.GetCultureInfo("es-CL");
            var rows = docs.Where(d => d.type == 1 && d.closed == 1 && d.nullified == 0 && d.closedAt.Date >= m && d.closedAt.Date < m.AddDays(7))
                .GroupBy(d => (d.closedAt.Date, d.sellername)).OrderBy(g => g.Key.Date).ThenBy(g => g.Key.sellername)
                .Select(g => new Dictionary<string, object> {
                    ["fecha"] = Es(g.Key.Date), ["dia"] = g.Key.Date.ToString("dddd", es), ["vendedor"] = g.Key.sellername, ["documentos"] = g.Count(),
                    ["total"] = Int(g.Sum(d => d.total)), ["efectivo"] = Int(g.Sum(d => d.cash)), ["tarjeta"] = Int(g.Sum(d => d.card)),
                    ["transferencia"] = Int(g.Sum(d => d.transfer)), ["credito"] = Int(g.Sum(d => d.credit)), ["cheque"] = Int(g.Sum(d => d.check)),
                });
            return Excel("semana_" + m.ToString("yyyyMMdd"), rows);
        });
        app.MapGet("/kardex/{code}", (string code, HttpRequest r) => {
            var p = S.Find(code);
            if (p == null) return Q(r, "excel") == "1" ? Err($"Producto {code} no existe") : J(Array.Empty<object>());
            var from = Day(Q(r, "from"), DateTime.MinValue); var to = Day(Q(r, "to"), DateTime.MaxValue.Date);
            var rows = S.moves.Where(m => Eq(m.code, p.code) && m.date.Date >= from && m.date.Date <= to).OrderBy(m => m.date).Select(m => new Dictionary<string, object> {
                ["fecha1"] = Es(m.date), ["hora1"] = Hm(m.date), ["product_code"] = m.code, ["type_name"] = m.type_name, ["description"] = m.description,
                ["pname"] = m.pname, ["additional"] = m.additional, ["warehouse"] = m.warehouse, ["quantity"] = Int(m.qty),
            }).ToList();
            return Q(r, "excel") == "1" ? Excel("kardex_" + p.code, rows) : J(rows);
        });
    }

    static IResult Save(HttpRequest r) {
        int type = (int)Num(F(r, "type"));
        if (type == 0) type = 1;
        string id = F(r, "id").Trim(), folio = F(r, "folio").Trim();
        Doc d = null;
        if (id != "" || folio != "") {
            d = id != "" ? docs.FirstOrDefault(x => x.id == id) : docs.FirstOrDefault(x => x.type == type && Eq(x.folio, folio));
            if (d == null) return Err("Documento no existe");
            // Cotizador saves again whenever it shows a document: an issued or nullified one stays as it is.
            if (d.closed == 1 || d.nullified == 1) return J(Render(d));
        }
        var lines = Arr(F(r, "lines")).Select(t => new Line {
            lineNo = (int)Num(t?["lineNo"]), code = t?["code"]?.ToString().Trim() ?? "", description = t?["description"]?.ToString() ?? "",
            price = Num(t?["price"]), total = Num(t?["total"]), quantity = Num(t?["quantity"]), porc = Num(t?["porc"]),
            discount = Num(t?["discount"]), finalprice = Num(t?["finalprice"]), salePrice = Num(t?["salePrice"]),
        }).ToList();
        if (d == null) {
            if (lines.Count == 0) return Err("El documento no tiene líneas");
            docs.Add(d = new Doc { id = S.NewId(), type = type, folio = NextFolio(type), username = F(r, "username") != "" ? F(r, "username") : S.Me(r), created = DateTime.Now });
        }
        d.type = type; d.subtype = (int)Num(F(r, "subtype")); d.discountType = (int)Num(F(r, "discountType")); d.ot = (int)Num(F(r, "ot"));
        d.subtotal = Num(F(r, "subtotal")); d.neto = Num(F(r, "neto")); d.tax = Num(F(r, "tax")); d.total = Num(F(r, "total"));
        d.discounts = Num(F(r, "discounts")); d.porc = Num(F(r, "porc"));
        foreach (var k in TextFields) typeof(Doc).GetField(k).SetValue(d, F(r, k));
        d.lines = lines;
        if (type is >= 13 and <= 16) Book(d, type <= 14 ? 1 : -1, TypeName(type), DateTime.Now, S.SalesWh(d.username));
        return J(Render(d));
    }

    static IResult CloseWithPayment(string folio, HttpRequest r) {
        var d = Quote(folio);
        if (d == null) return Err($"Folio {folio} no existe");
        if (CanClose(d) is { } e) return Err(e);
        double cash = Num(F(r, "cash")), card = Num(F(r, "card")), check = Num(F(r, "check")), transfer = Num(F(r, "transfer")), credit = Num(F(r, "credit"));
        var paid = cash + card + check + transfer + credit;
        if (paid + 0.5 < d.total) return Err("El pago no cubre el total del documento");
        var manual = F(r, "folio_manual").Trim();
        if (d.subtype == 5 && manual == "") return Err("Debe indicar folio para boleta manual");
        if (d.subtype == 5 && docs.Any(x => x.fiscal_code == 35 && x.fiscal_num == manual)) return Err($"Folio de boleta manual {manual} ya utilizado");
        d.cash = Math.Max(0, cash - Math.Max(0, paid - d.total));   // the change comes out of the cash
        d.card = card; d.check = check; d.transfer = transfer; d.credit = credit;
        d.card_num = F(r, "card_num"); d.check_num = F(r, "check_num");
        Close(d, F(r, "username") != "" ? F(r, "username") : S.Me(r), DateTime.Now, manual);
        var o = Render(d);
        o["fiscal_base64"] = d.fiscal_code == 35 ? "" : Stamp(d);
        return J(o);
    }

    /// <summary>Issues a quote: fiscal number of its kind, closed, goods out of the closing user's sales warehouse.</summary>
    static void Close(Doc d, string cashier, DateTime when, string manual) {
        d.fiscal_code = d.subtype == 4 ? 33 : d.subtype == 5 ? 35 : 39;
        d.fiscal_num = d.fiscal_code == 35 ? manual
            : (docs.Where(x => x.fiscal_code == d.fiscal_code && x != d).Select(x => (int)Num(x.fiscal_num)).DefaultIfEmpty(0).Max() + 1).ToString();
        d.closed = 1; d.closedAt = when; d.cashier = cashier;
        Book(d, -1, "VENTA", when, S.SalesWh(cashier));
    }

    static string CanClose(Doc d) {
        if (d.nullified == 1) return "Documento anulado";
        if (d.closed == 1) return "Documento ya fue emitido";
        if (d.lines.Count == 0) return "Documento sin líneas";
        if (d.subtype == 4 && (d.customerCode == "" || d.customerCode == "66666666-6")) return "Factura requiere un cliente con RUT";
        foreach (var l in d.lines.Where(l => l.code == "DV")) {
            var v = docs.FirstOrDefault(x => x.type == 14 && Eq(x.folio, l.description));
            if (v == null || v.nullified == 1) return $"Devolución {l.description} no existe o está anulada";
            if (Redeemed(v, d) is { } s) return $"Devolución {l.description} ya utilizada en folio {s.folio}";
        }
        return null;
    }

    /// <summary>The closed sale that used this return voucher (a line "DV" with the voucher code), if any.</summary>
    static Doc Redeemed(Doc v, Doc except) => docs.FirstOrDefault(x => x.type == 1 && x.closed == 1 && x != except && x.lines.Any(l => l.code == "DV" && Eq(l.description, v.folio)));

    /// <summary>Replaces the stock moves of a document: each product line moves sign * quantity in warehouse wh.</summary>
    static void Book(Doc d, int sign, string typeName, DateTime when, string wh) {
        S.moves.RemoveAll(m => m.docId == d.id);
        d.warehouse = wh;
        foreach (var l in d.lines)
            if (l.quantity != 0 && S.Find(l.code) is { } p)
                S.moves.Add(new Move { date = when, code = p.code, warehouse = wh, qty = sign * l.quantity, type_name = typeName,
                    description = Label(d), pname = d.customerName, additional = d.comment, docId = d.id });
    }

    /// <summary>Nullifies a document, adding the opposite of each of its stock moves.</summary>
    static void Reverse(Doc d, string typeName) {
        foreach (var m in S.moves.Where(m => m.docId == d.id).ToList())
            S.moves.Add(new Move { date = DateTime.Now, code = m.code, warehouse = m.warehouse, qty = -m.qty, type_name = typeName,
                description = m.description, pname = m.pname, additional = m.additional, docId = d.id });
        d.nullified = 1;
    }

    static Doc Quote(string folio) => docs.FirstOrDefault(x => x.type == 1 && x.folio == folio.Trim());
    static Doc Order(string folio) => docs.FirstOrDefault(x => x.type == 12 && x.folio == folio.Trim());

    static string NextFolio(int type) {
        if (type == 14) return "DV" + (docs.Where(d => d.type == 14).Select(d => (int)Num(d.folio[2..])).DefaultIfEmpty(0).Max() + 1).ToString("D6");
        return (docs.Where(d => d.type == type).Select(d => long.TryParse(d.folio, out var n) ? n : 0).DefaultIfEmpty(type == 1 ? 10000000 : 0).Max() + 1).ToString();
    }
    static string TypeName(int t) => t switch {
        1 => "VENTA", 12 => "COMPRA", 13 => "INGRESO DE MERCANCIAS", 14 => "DEVOLUCION DE CLIENTE", 15 => "SALIDA DE MERCANCIAS", 16 => "DEVOLUCION A PROVEEDOR", _ => "DOCUMENTO",
    };
    static string SubName(int s) => s switch { 3 => "BOLETA ELECT", 4 => "FACTURA", 5 => "BOLETA MANUAL", _ => "COTIZACION" };
    static string Label(Doc d) => d.type == 1 ? $"{SubName(d.subtype)} {d.fiscal_num} (folio {d.folio})".Replace("  ", " ") : $"{TypeName(d.type)} {d.folio}";
    static string Status(Doc d) => d.nullified == 1 ? "ANULADO" : d.type switch {
        1 => d.closed == 1 ? "EMITIDA" : d.print1 == 1 ? "IMPRESA" : "ABIERTA",
        12 => d.closed == 1 ? "RECIBIDO" : "PENDIENTE",
        14 => Redeemed(d, null) != null ? "UTILIZADA" : "VIGENTE",
        _ => "PROCESADO",
    };

    /// <summary>The document object (contract section 9; read by Cotizador, Pedido and BuscarPedido).</summary>
    public static Dictionary<string, object> Render(Doc d) {
        var wh = d.warehouse != "" ? d.warehouse : S.SalesWh(d.username);
        var o = new Dictionary<string, object> {
            ["id"] = d.id, ["folio"] = d.folio, ["type"] = d.type, ["subtype"] = d.subtype, ["type_name"] = TypeName(d.type), ["username"] = d.username,
            ["subtotal"] = Int(d.subtotal), ["discounts"] = Int(d.discounts), ["porc"] = d.porc, ["discountType"] = d.discountType,
            ["neto"] = Int(d.neto), ["tax"] = Int(d.tax), ["total"] = Int(d.total), ["ot"] = d.ot, ["closed"] = d.closed, ["print1"] = d.print1,
            ["nullified"] = d.nullified, ["status_name"] = Status(d), ["bestprice"] = db.customers.FirstOrDefault(c => c.code == d.customerCode)?.bestprice ?? "0",
            ["fiscal_code"] = d.fiscal_code, ["fiscal_num"] = d.fiscal_num, ["created_at_es"] = Es(d.created), ["hora"] = Hm(d.created),
            ["closed_at_es"] = d.closed == 1 ? Es(d.closedAt) : "", ["cashier"] = d.cashier, ["warehouse"] = wh,
            ["cash"] = Int(d.cash), ["card"] = Int(d.card), ["check"] = Int(d.check), ["transfer"] = Int(d.transfer), ["credit"] = Int(d.credit),
            ["card_num"] = d.card_num, ["check_num"] = d.check_num, ["delivery_by"] = d.delivery_by,
        };
        foreach (var k in TextFields) o[k] = typeof(Doc).GetField(k).GetValue(d);
        o["lines"] = d.lines.Select(l => {
            var x = new Dictionary<string, object> {
                ["lineNo"] = l.lineNo, ["code"] = l.code, ["description"] = l.description, ["price"] = Int(l.price), ["total"] = Int(l.total),
                ["quantity"] = Int(l.quantity), ["porc"] = l.porc, ["discount"] = Int(l.discount), ["finalprice"] = Int(l.finalprice),
                ["salePrice"] = Int(l.salePrice), ["current_price"] = Int(l.salePrice), ["delivery"] = Int(l.delivery),
                ["stock"] = l.code == "DV" ? 1 : 0, ["parent_code"] = "", ["packageQuantity"] = 0,
            };
            if (S.Find(l.code) is { } p) {
                var po = S.ProductObj(p, wh, null);
                foreach (var k in new[] { "stock", "parent_code", "packageQuantity", "prices", "inventory", "barcodes", "alias" }) x[k] = po[k];
            }
            return x;
        }).ToList();
        return o;
    }

    static string WorkId(string s) { s = (s ?? "").Trim().ToUpperInvariant(); if (s.StartsWith("OT")) s = s[2..]; return s.TrimStart('0'); }
    static object WorkObj(Work w) {
        var sale = docs.FirstOrDefault(d => d.type == 1 && d.ot.ToString() == w.id && d.nullified == 0);
        var dl = Day(w.delivered_at.Split(' ')[0], DateTime.MinValue) is var t && t > DateTime.MinValue ? Es(t) : w.delivered_at;
        return new {
            w.id, ot = "OT" + w.id.PadLeft(6, '0'), w.customer_code, w.customer_name, w.customer_email, w.customer_phone, w.customer_item, w.description,
            received_at_es = Es(w.received), w.delivered_at, delivered_at_es = dl, w.sellercode, w.sellername, price = Int(w.price),
            status_name = sale == null ? "EN TALLER" : sale.closed == 1 ? "ENTREGADA" : "POR PAGAR", folio = sale?.folio ?? "",
        };
    }
    static object CashObj(CashMove m) => new { m.id, m.username, m.amount, m.type, type_name = m.type == 1 ? "INGRESO" : "RETIRO", m.comments, date = Es(m.date) + " " + Hm(m.date) };

    /// <summary>
    /// Sales report rows: one per line of the issued sales (payments shared out by the line's part of the total).
    /// Each flag merges the rows that differ only in its fields, summing the amounts: agrupa_dias = fecha and hora,
    /// agrupa_vendedor = vendedor, agrupa_documentos = tipo, folio, hora and close_comment (totals per product).
    /// </summary>
    static List<Dictionary<string, object>> SalesRows(DateTime from, DateTime to, string seller, bool dias, bool vend, bool docsG) {
        var rows = new List<Dictionary<string, object>>();
        foreach (var d in docs.Where(d => d.type == 1 && d.closed == 1 && d.nullified == 0 && d.closedAt.Date >= from && d.closedAt.Date <= to
                     && (seller == "" || (seller == "-1" ? d.sellercode == "" : d.sellercode == seller))).OrderBy(d => d.closedAt)) {
            var sum = d.lines.Sum(l => l.total);
            foreach (var l in d.lines) {
                var share = sum != 0 ? l.total / sum : 0;
                rows.Add(new() {
                    ["fecha"] = dias ? "" : Es(d.closedAt), ["hora"] = dias || docsG ? "" : Hm(d.closedAt), ["tipo"] = docsG ? "" : SubName(d.subtype),
                    ["folio"] = docsG ? "" : d.folio, ["code"] = l.code, ["description"] = l.description,
                    ["proveedor"] = S.ProviderName(S.Find(l.code)?.provider), ["vendedor"] = vend ? "" : d.sellername, ["username"] = d.cashier,
                    ["close_comment"] = docsG ? "" : d.comment, ["quantity"] = l.quantity, ["total"] = d.total * share,
                    ["cash_amount"] = d.cash * share, ["card_amount"] = d.card * share, ["transfer_amount"] = d.transfer * share,
                    ["credit_amount"] = d.credit * share, ["check_amount"] = d.check * share,
                });
            }
        }
        return rows.GroupBy(x => string.Join("\u0001", x.Values.OfType<string>())).Select(g => {
            var o = new Dictionary<string, object>(g.First());
            foreach (var k in o.Keys.ToList()) if (o[k] is double) o[k] = Math.Round(g.Sum(x => (double)x[k]));
            return o;
        }).ToList();
    }

    static IResult Excel(string name, IEnumerable<Dictionary<string, object>> rows) {
        var list = rows.ToList();
        if (list.Count == 0) list.Add(new() { ["resultado"] = "Sin registros" });
        var file = $"{new string(name.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray())}_{DateTime.Now:yyyyMMddHHmmss}_{Random.Shared.Next(1000):D3}.xlsx";
        MiniExcelLibs.MiniExcel.SaveAs(Path.Combine(S.files, file), list);
        return J(new { url = "/files/" + file });
    }

    /// <summary>Stand-in for the tax authority's stamp: a 1-bit PNG drawn from a hash of the fiscal data (mono reads
    /// a BMP's resolution as 0, which the client's SetResolution refuses).</summary>
    static string Stamp(Doc d) {
        // A real electronic tax stamp is printed as a PDF417 barcode of signed document data, but
        // this picture holds nothing a scanner can read. It is 272 by 80 pixels: 64 by 16 cells of
        // 4 pixels each inside an 8-pixel margin, with a 2-pixel black frame. The same fiscal
        // fields always give the same picture.
        var seed = Encoding.UTF8.GetBytes($"{db.company.rut}|{d.fiscal_code}|{d.fiscal_num}|{Int(d.total)}|{d.closedAt:O}");
        var bits = Enumerable.Range(0, 4).SelectMany(i => SHA256.HashData(seed.Append((byte)i).ToArray())).ToArray();   // 1024 bits
        const int cols = 64, rows = 16, m = 4, pad = 8, W = cols * m + 2 * pad, Hh = rows * m + 2 * pad;
        int stride = (W + 7) / 8 + 1;   // each row starts with its filter byte (0)
        var px = new byte[stride * Hh];
        for (int y = 0; y < Hh; y++) Array.Fill(px, (byte)0xFF, y * stride + 1, stride - 1);   // 1 = white
        void Black(int x, int y) { px[y * stride + 1 + x / 8] &= (byte)~(0x80 >> (x % 8)); }
        for (int y = 0; y < Hh; y++) for (int x = 0; x < W; x++) {
            bool frame = x < 2 || y < 2 || x >= W - 2 || y >= Hh - 2;
            int cx = (x - pad) / m, cy = (y - pad) / m, bit = cy * cols + cx;
            bool inside = x >= pad && y >= pad && cx < cols && cy < rows;
            if (frame || (inside && (bits[bit / 8] >> (bit % 8) & 1) == 1)) Black(x, y);
        }
        using var ms = new MemoryStream();
        static byte[] BE(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        void Chunk(string type, byte[] data) {
            var td = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint c = 0xFFFFFFFF;
            foreach (var b in td) { c ^= b; for (int k = 0; k < 8; k++) c = (c >> 1) ^ (0xEDB88320 & (0 - (c & 1))); }
            ms.Write(BE(data.Length)); ms.Write(td); ms.Write(BE((int)~c));
        }
        ms.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
        Chunk("IHDR", BE(W).Concat(BE(Hh)).Concat(new byte[] { 1, 0, 0, 0, 0 }).ToArray());   // 1-bit grey
        using (var z = new MemoryStream()) {
            using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal)) zs.Write(px);
            Chunk("IDAT", z.ToArray());
        }
        Chunk("IEND", Array.Empty<byte>());
        return Convert.ToBase64String(ms.ToArray());
    }

    /// <summary>A document of seed.json, taken in as if saved (and closed when it says closed=1).</summary>
    public static void LoadSeed(Doc d) {
        d.id = S.NewId();
        if (d.folio == "") d.folio = NextFolio(d.type);
        d.created = DateTime.Today.AddDays(-d.daysAgo).AddHours(9 + docs.Count % 9).AddMinutes(7 * docs.Count % 60);
        for (int i = 0; i < d.lines.Count; i++) {
            var l = d.lines[i]; l.lineNo = i;
            if (l.finalprice == 0) l.finalprice = l.price - l.discount;
            if (l.total == 0) l.total = l.quantity * l.finalprice;
        }
        if (d.total == 0) {
            d.subtotal = d.lines.Sum(l => l.total);
            if (d.type == 12) { d.neto = d.subtotal - d.discounts; d.tax = Int(d.neto * 0.19); d.total = d.neto + d.tax; }
            else { d.total = d.subtotal - d.discounts; d.neto = Int(d.total / 1.19); d.tax = d.total - d.neto; }
        }
        docs.Add(d);
        var when = d.created.AddMinutes(20);
        if (d.type == 1 && d.closed == 1) {
            if (d.cash + d.card + d.check + d.transfer + d.credit == 0) d.cash = d.total;
            Close(d, d.cashier != "" ? d.cashier : d.username, when, d.fiscal_num);
        } else if (d.type == 12 && d.closed == 1) { d.closedAt = when; Book(d, 1, "COMPRA", when, S.SalesWh(d.username)); }
        else if (d.type is >= 13 and <= 16) Book(d, d.type <= 14 ? 1 : -1, TypeName(d.type), d.created, S.SalesWh(d.username));
    }
}
