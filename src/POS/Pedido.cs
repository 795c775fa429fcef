/*
 * Drives a Windows Forms screen for building a supplier purchase order: the user picks a supplier,
 * enters product lines by code, quantity, cost and discount or pulls them from a supplier invoice,
 * and sets a global discount while the totals update. The Documento in documento holds the order;
 * rebuild recalculates it from the global discount fields, copies its lines into the DataTable dt
 * bound to the grid, redraws the totals and saves through the Api service. activeLine switches the
 * entry fields between adding a line (-1) and editing the grid row at that index; a double click
 * sets it and cancelEdit resets it. Every server reply is JSON text parsed into a JObject, where
 * an "error" key means failure. Closing the order saves, checks that there are rows and an invoice
 * number, asks for confirmation and then calls closePedido with the saved folio.
 */
namespace POS
{
  using System;
  using System.Data;
  using System.Drawing;
  using System.Windows.Forms;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;

  public class Pedido : System.Windows.Forms.Form
  {
    private System.Windows.Forms.DataGridView resultados;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button btnSearch;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.MaskedTextBox inputRUT;
    private System.Windows.Forms.TextBox inputName;
    private System.Windows.Forms.DateTimePicker dateTimePicker1;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.MaskedTextBox inputCode;
    private System.Windows.Forms.MaskedTextBox inputQty;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.MaskedTextBox inputCompra;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.MaskedTextBox inputUltimoCompra;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.MaskedTextBox inputPrecio;
    private System.Windows.Forms.Label labelDescripcion;
    private System.Windows.Forms.Label totalNETO;
    private System.Windows.Forms.Label totalPAGAR;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label totalIVA;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.MaskedTextBox inputFactura;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.MaskedTextBox inputDescuento;
    private System.Windows.Forms.MaskedTextBox inputUnitario;
    private System.Windows.Forms.GroupBox gp3;
    private System.Windows.Forms.Label label14;

    public string returnVal { get; set; }
    /// <summary>
    /// Row index of the line being edited, or -1 while new lines are being added. It is the same
    /// index in documento's lines and in dt, because rebuild refills dt from those lines in order.
    /// Pedido_Load starts it at -1 and cancelEdit puts it back.
    /// </summary>
    public int activeLine { get; set; }
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.MaskedTextBox inputDescGlobalMonto;
    private System.Windows.Forms.Label totalSubtotal;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.MaskedTextBox inputDescGlobalPorcentaje;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Button inputModBorrar;
    private System.Windows.Forms.Label labelMod;
    private System.Windows.Forms.Button inputModCancel;
    private System.Windows.Forms.Button button3;
    private System.Windows.Forms.Label label20;

    /// <summary>
    /// Every server call in this form goes through here; each method returns JSON text, and an
    /// "error" key in the reply is handed to service.err.
    /// </summary>
    Api service = new Api();
    Documento documento = new Documento();
    /// <summary>
    /// Grid rows, refilled by rebuild. The column order set in Pedido_Load is relied on by
    /// position: rebuild adds values in that order, and the double-click handler reads columns 0,
    /// 1, 2, 3, 4, 5 and 8 back by index.
    /// </summary>
    DataTable dt = new DataTable();
    Label label15;
    Label labelDescuento;
    /// <summary>
    /// Product JSON passed to addProductFromRestBuy or editProductFromRestBuy when a line is
    /// committed. procesaADD sets it from a lookup, and the double-click handler sets it from the
    /// grid row.
    /// </summary>
    JObject productoActual = new JObject();

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Starts a new order. Line entry and the close button stay disabled until a supplier is chosen
    /// in buscarproveedor. The global discount fields start at "0" so that rebuild reads a zero
    /// discount.
    /// </summary>
    public Pedido()
    {
      InitializeComponent();
      this.button1.Enabled = false;
      this.inputQty.Enabled = false;
      this.inputPrecio.Enabled = false;
      this.inputCode.Enabled = false;
      this.inputUnitario.Enabled = false;
      this.inputDescuento.Enabled = false;
      this.inputCompra.Enabled = false;

      this.inputDescGlobalMonto.Text = "0";
      this.inputDescGlobalPorcentaje.Text = "0";
    }

    /// <summary>
    /// This loads an existing order by its folio. If the service returns an error, the form is
    /// closed as soon as it loads, after the message.
    /// </summary>
    public Pedido(string pedido)
    {
      InitializeComponent();

      // The order is fetched in the constructor, before the form is shown, so the controls below
      // are filled before Pedido_Load runs rebuild.
      JObject result = (JObject)JsonConvert.DeserializeObject(service.consultarPedido(pedido));
      if (result.ContainsKey("error"))
      {
        service.err(result["error"].ToString());
        // Pedido_Load was subscribed in InitializeComponent, before this handler, so it still runs
        // first and the form closes afterwards.
        this.Load += (s, e) => this.Close();
      }
      else
      {
        this.documento = new Documento();
        this.documento.folio = result["folio"].ToString();
        this.documento.sellercode = result["sellercode"].ToString();
        this.documento.sellername = result["sellername"].ToString();
        this.documento.type = result["type"].Value<int>();
        this.documento.subtype = result["subtype"].Value<int>();
        this.documento.Subtotal = result["subtotal"].Value<int>();
        this.documento.Descuento = result["discounts"].Value<int>();
        this.documento.Porcentaje = result["porc"].Value<double>();
        // rebuild sets this same value on every run.
        this.documento.tipoDescuento = 3;
        this.documento.Total = result["total"].Value<int>();
        this.documento.Impuestos = result["tax"].Value<int>();
        this.documento.Neto = result["neto"].Value<int>();
        this.documento.id = result["id"].ToString();
        this.documento.Lineas.Clear();
        this.documento.customerCode = result["customerCode"].ToString();
        this.documento.customerName = result["customerName"].ToString();
        this.documento.customerAddress = result["customerAddress"].ToString();
        this.documento.customerCounty = result["customerCounty"].ToString();
        this.documento.customerCity = result["customerCity"].ToString();
        this.documento.customerEmail = result["customerEmail"].ToString();
        this.documento.customerPhone = result["customerPhone"].ToString();
        this.documento.customerCellphone = result["customerCellphone"].ToString();
        this.documento.customerActivity = result["customerActivity"].ToString();
        this.documento.customerContact = result["customerContact"].ToString();
        this.documento.closed = result["closed"].Value<int>();
        this.documento.ot = result["ot"].Value<int>();
        this.documento.comment = result["comment"].ToString();

        // The stored comment goes back into the invoice field, because cerrar saves the invoice
        // number as the comment.
        this.inputFactura.Text = this.documento.comment;
        // rebuild reads the global discount from these fields, so they show the stored one.
        this.inputDescGlobalMonto.Text = this.documento.Descuento.ToString();
        this.inputDescGlobalPorcentaje.Text = this.documento.Porcentaje.ToString();

        // The "lines" value is parsed again from its string form, and LineNo numbers the lines in
        // array order starting from 0.
        JArray lineas = JArray.Parse(result["lines"].ToString());
        int lineNo = 0;
        foreach (var linea in lineas)
        {
          this.documento.addLinea(new Linea()
          {
            Qty = linea["quantity"].Value<int>(),
            Code = linea["code"].ToString(),
            Description = linea["description"].ToString(),
            Total = linea["total"].Value<int>(),
            Price = linea["price"].Value<int>(),
            salePrice = linea["current_price"].Value<int>(),
            descuentoValor = linea["discount"].Value<int>(),
            descuentoPorcentaje = linea["porc"].Value<double>(),
            LineNo = lineNo
          });
          lineNo++;
        }
        this.inputRUT.Text = result["customerCode"].ToString();
        this.inputName.Text = result["customerName"].ToString();
        this.inputCode.Focus();
        // A closed order is read-only. Its entry controls are disabled here, save refuses to send
        // it, and the double-click edit ignores it.
        if (this.documento.closed == 1)
        {
          this.button1.Enabled = false;
          this.inputCode.Enabled = false;
          this.inputCode.Enabled = false;
          this.inputCompra.Enabled = false;
          this.inputQty.Enabled = false;
          this.inputUnitario.Enabled = false;
          this.inputDescGlobalMonto.Enabled = false;
          this.inputDescuento.Enabled = false;
          this.inputDescGlobalPorcentaje.Enabled = false;
          this.inputFactura.Enabled = false;
          this.dateTimePicker1.Enabled = false;
          this.inputUltimoCompra.Enabled = false;
          this.inputPrecio.Enabled = false;
          this.inputName.Enabled = false;
          this.inputRUT.Enabled = false;
          this.btnSearch.Enabled = false;
        }
      }

    }


    private void groupBox1_Enter(object sender, System.EventArgs e)
    {

    }

    private void Label11_Click(object sender, System.EventArgs e)
    {

    }


    private void Pedido_Load(object sender, System.EventArgs e)
    {
      // KeyPreview lets Pedido_KeyUp see keys released in any child control before that control's
      // own KeyUp handler, so Return in an entry field also triggers save.
      this.KeyPreview = true;
      this.activeLine = -1;
      GridBinding.Follow(this.resultados, this.dt);
      this.resultados.DataSource = this.dt;
      // Columns are addressed by position elsewhere: rebuild fills them in this order, and the
      // double-click handler reads 0 code, 1 quantity, 2 description, 3 list price, 4 discount
      // percent, 5 unit price and 8 sale price. rebuild fills the "-" column with an empty string.
      this.dt.Columns.Add("Codigo", typeof(string));
      this.dt.Columns.Add("Cant", typeof(string));
      this.dt.Columns.Add("Descripcion", typeof(string));
      this.dt.Columns.Add("P.Lista", typeof(string));
      this.dt.Columns.Add("Desc (%)", typeof(string));

      this.dt.Columns.Add("P.Unit", typeof(string));
      this.dt.Columns.Add("Total", typeof(string));
      this.dt.Columns.Add("-", typeof(string));
      this.dt.Columns.Add("Nuevo P.Venta", typeof(string));
      this.resultados.DataSource = this.dt;
      this.resultados.Columns[0].Width = 90;
      this.resultados.Columns[1].Width = 40;
      this.resultados.Columns[2].Width = 200;
      this.resultados.Columns[3].Width = 80;
      this.resultados.Columns[4].Width = 80;
      this.resultados.Columns[5].Width = 80;
      this.resultados.Columns[6].Width = 90;
      this.resultados.Columns[7].Width = 60;
      this.resultados.Columns[8].Width = 90;
      this.resultados.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.resultados.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.resultados.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.resultados.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.resultados.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.resultados.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.resultados.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.resultados.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.resultados.Columns[8].SortMode = DataGridViewColumnSortMode.NotSortable;

      // The grid only displays lines; they change through the entry fields after a double click.
      this.resultados.ReadOnly = true;
      this.resultados.RowHeadersVisible = false;
      this.resultados.AllowUserToOrderColumns = false;
      this.resultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.resultados.AllowUserToResizeRows = false;
      this.resultados.AllowUserToResizeColumns = true;
      this.resultados.AllowUserToAddRows = false;
      this.resultados.AllowUserToDeleteRows = false;
      this.resultados.MultiSelect = false;
      // For a loaded order this fills the grid and the totals. The save at its end does nothing
      // while there are no lines.
      this.rebuild();
      // Supplier fields change only through the search dialog, so they are locked on an open
      // order, and the global discount is opened for editing.
      if (documento.closed == 0)
      {
        this.inputRUT.Enabled = false;
        this.inputName.Enabled = false;
        this.inputUltimoCompra.Enabled = false;
        this.inputDescGlobalPorcentaje.Enabled = true;
        this.inputDescGlobalMonto.Enabled = true;
      }

    }

    private void Pedido_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        save();
      }
      else if (e.KeyCode == Keys.Escape)
      {
        // Escape first leaves line editing; only an Escape with no line active closes the form.
        if (activeLine == -1)
          Close();
        else
          cancelEdit();
      }
      else if (e.KeyCode == Keys.F3)
      {
        // F3 opens the supplier search until a supplier is set, and after that closes the order
        // through cerrar, which matches the F3 labels on both buttons.
        if (documento.customerCode.Equals(""))
          buscarproveedor();
        else
          this.cerrar();
      }
    }
    /// <summary>
    /// Returns false without calling the service when the order is closed or has no lines.
    /// Otherwise it returns true once the service has replied, whether or not the reply was an
    /// error. On success it stores the returned folio and id, and cerrar later passes that folio to
    /// closePedido.
    /// </summary>
    public bool save()
    {
      if (documento.closed == 1)
        return false;

      // The document type is set to 12 on every save, replacing the type read when the order was
      // loaded.
      documento.type = 12;

      if (documento.getLineas().Count == 0)
        return false;

      JObject result = (JObject)JsonConvert.DeserializeObject(service.guardarDocumento(documento));
      if (result.ContainsKey("error"))
      {
        service.err(result["error"].ToString());
      }
      else
      {
        documento.folio = result["folio"].ToString();
        documento.id = result["id"].ToString();
        Console.WriteLine("saved as " + documento.id);
        Console.WriteLine("folionum " + documento.folio);
      }
      return true;
    }
    private void Button1_Click(object sender, System.EventArgs e)
    {
      this.cerrar();
    }
    private void cerrar()
    {
      // The invoice number is stored as the order comment and saved before any check, so it is
      // kept even when a check below stops the close. dt has one row per line, so an empty grid
      // means there is nothing to close.
      documento.comment = inputFactura.Text;
      save();
      if (dt.Rows.Count == 0)
        service.err("No ha ingresado filas");
      else if (inputFactura.Text.Trim().Equals(""))
      {
        service.err("Ingrese nro factura");
        inputFactura.Select();
        inputFactura.Focus();
      }
      else
      {
        if (System.Windows.Forms.MessageBox.Show("Va a procesar la compra", "Seguro?",
          MessageBoxButtons.YesNo, MessageBoxIcon.Information)
              == DialogResult.Yes)
        {
          // closePedido receives the folio stored by the latest successful save. The form closes
          // only when the reply has no error.
          JObject result = (JObject)JsonConvert.DeserializeObject(service.closePedido(this.documento.folio));
          if (result.ContainsKey("error"))
          {
            service.err(result["error"].ToString());
          }
          else
          {
            MessageBox.Show("Se proceso la compra con exito", "Listo",
               MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
          }
        }

      }
    }

    private void Button2_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void BtnSearch_Click(object sender, System.EventArgs e)
    {
      this.buscarproveedor();
    }
    void buscarproveedor()
    {
      // A result counts only when the dialog returns OK with a non-blank code. The using block
      // disposes the dialog once returnVal has been read. Enabling code entry and the close button
      // here is what unlocks a new order.
      using (BuscarProveedor q = new BuscarProveedor())
      {
        if (q.ShowDialog() == DialogResult.OK
          && !q.returnVal.Trim().Equals(""))
        {
          this.setProveedor(q.returnVal);
          this.inputCode.Enabled = true;
          this.button1.Enabled = true;
          this.inputCode.Select();
          this.inputCode.Focus();
        }
      }
    }
    private void setProveedor(string code)
    {
      // The supplier reply uses plain keys such as "activity" and "code", while a loaded order
      // carries the same data under customer-prefixed keys. rebuild afterwards redraws the totals
      // and saves the order with the supplier attached.
      JObject result = (JObject)JsonConvert.DeserializeObject(service.consultarProveedor(code));
      if (result.ContainsKey("error"))
      {
        service.err(result["error"].ToString());
      }
      else
      {
        documento.customerActivity = result["activity"].ToString();
        documento.customerAddress = result["address"].ToString();
        documento.customerCellphone = result["cellphone"].ToString();
        documento.customerCity = result["city"].ToString();
        documento.customerCode = result["code"].ToString();
        documento.customerName = result["name"].ToString();
        documento.customerCounty = result["county"].ToString();
        documento.customerContact = result["contact"].ToString();
        documento.customerPhone = result["phone"].ToString();
        documento.customerEmail = result["email"].ToString();
        this.inputRUT.Text = result["code"].ToString();
        this.inputName.Text = result["name"].ToString();

        this.rebuild();
      }
    }
    public void changeTipoDescuento()
    {

      if (documento.closed == 0)
      {
        if (documento.tipoDescuento == 2)
        {
          this.inputDescGlobalMonto.Text = "0";
          this.inputDescGlobalPorcentaje.Text = "0";
          this.inputDescGlobalMonto.Enabled = false;
          this.inputDescGlobalPorcentaje.Enabled = false;

        }
        else
        {
          this.inputDescGlobalMonto.Enabled = true;
          this.inputDescGlobalPorcentaje.Enabled = true;
        }
      }

    }

    /// <summary>
    /// Recalculates documento, refills the grid and the totals, then saves; every change to the
    /// lines or to the global discount goes through here. The global discount is read from the text
    /// of both fields, and text that does not parse counts as 0, so an empty field means no
    /// discount.
    /// </summary>
    private void rebuild()
    {
      documento.tipoDescuento = 3;

      double auxGlobalPorcentaje = 0;
      double auxGlobalMonto = 0;
      double.TryParse(inputDescGlobalMonto.Text, out auxGlobalMonto);
      double.TryParse(inputDescGlobalPorcentaje.Text, out auxGlobalPorcentaje);

      documento.auxGlobalPorcentaje = auxGlobalPorcentaje;
      documento.auxGlobalMonto = auxGlobalMonto;
      documento.calcular(false);
      dt.Rows.Clear();

      if (documento.getLineas().Count > 0)
      {
        foreach (Linea linea in documento.getLineas())
        {
          Console.WriteLine("ADD Linea: " + linea.Code);
          // The unit price column is derived, not stored: a list price of 1000 with a 15 percent
          // discount shows 850.
          dt.Rows.Add(linea.Code, linea.Qty, linea.Description, linea.Price, linea.descuentoPorcentaje, linea.Price - (linea.Price * (linea.descuentoPorcentaje / 100d)), linea.Total, "", linea.salePrice);
        }
      }
      // With no lines, any discount left on the document is cleared.
      if (documento.getLineas().Count == 0)
      {
        documento.limpiarTodoDescuento();
        documento.tipoDescuento = 3;
      }
      else
      {
        this.resultados.ClearSelection();
      }

      // Totals use N0, which gives whole numbers with the current culture's group separator,
      // padded on the left to 16 characters.
      this.totalSubtotal.Text = "$ " + this.documento.Subtotal.ToString("N0").PadLeft(16);

      this.labelDescuento.Text = "- $ " + this.documento.Descuento.ToString("N0").PadLeft(16);

      this.totalNETO.Text = "$ " + this.documento.Neto.ToString("N0").PadLeft(16);

      this.totalIVA.Text = "$ " + this.documento.Impuestos.ToString("N0").PadLeft(16);

      this.totalPAGAR.Text = "$ " + this.documento.Total.ToString("N0").PadLeft(16);
      // Saving on every rebuild keeps the server copy in step with what is shown; save skips
      // orders that are empty or closed.
      save();

    }

    private void InputCode_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        e.Handled = true;
        if (activeLine > -1)
        {
          // In edit mode Return only rewrites the code of the line and of its grid row. The
          // product is not looked up again.
          documento.getLineas()[activeLine].Code = this.inputCode.Text;
          dt.Rows[activeLine][0] = this.inputCode.Text;
          this.resultados.ClearSelection();
          save();
          cancelEdit();
        }
        else
        {
          // A blank code in add mode does nothing.
          if (this.inputCode.Text.Equals(""))
            return;
          // The product is looked up together with the supplier's code. The field is then set to
          // the code from the reply, so the line uses the code the service returned.
          JObject result = (JObject)JsonConvert.DeserializeObject(service.consultarProductoPedido(this.inputCode.Text, this.documento.customerCode));
          if (result.ContainsKey("error"))
          {
            service.err(result["error"].ToString());
          }
          else
          {
            this.inputCode.Text = result["code"].ToString();
            procesaADD(result);
          }
        }
      }
    }
    /// <summary>
    /// Prepares the entry row for a found product: it keeps the product JSON for the commit, shows
    /// the description, last purchase cost and current price, clears the per-line fields and moves
    /// focus to quantity. From there Return steps through quantity, cost, discount, unit cost and
    /// price, and Return in the price field commits the line.
    /// </summary>
    void procesaADD(JObject data)
    {
      productoActual = data;
      labelDescripcion.Text = data["description"].ToString();
      this.inputQty.Enabled = true;
      this.inputPrecio.Enabled = true;
      this.inputCompra.Enabled = true;
      this.inputDescuento.Enabled = true;
      this.inputUnitario.Enabled = true;

      // lastPurchased is shown as a whole number with group separators, and the current price is
      // shown as the service sent it.
      inputUltimoCompra.Text = data["lastPurchased"].Value<int>().ToString("N0");
      inputPrecio.Text = data["price"].ToString();
      inputQty.Text = "";
      inputDescuento.Text = "";
      inputUnitario.Text = "";
      this.inputQty.Select();
      this.inputQty.Focus();
    }

    private void InputQty_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        this.inputCompra.Focus();
        this.inputCompra.SelectAll();
      }
    }

    private void InputUltimoCompra_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
    {

    }

    /// <summary>
    /// Unit cost is recomputed on every key release as cost minus the discount percent, rounded to
    /// two places. A cost of 1000 with 15 percent gives 850, and text that does not parse counts as
    /// 0.
    /// </summary>
    private void InputCompra_KeyUp(object sender, KeyEventArgs e)
    {
      double compra = 0d;
      double descuento = 0d;
      double.TryParse(inputCompra.Text, out compra);
      double.TryParse(inputDescuento.Text, out descuento);

      inputUnitario.Text = Math.Round(compra - (compra * (descuento / 100)), 2).ToString();


      if (e.KeyCode == Keys.Return)
      {
        this.inputDescuento.Focus();
        this.inputDescuento.SelectAll();
      }
    }

    private void InputPrecio_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
    {

    }

    private void InputPrecio_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        // Return here commits the line. Quantity, cost and suggested price are parsed as
        // invariant-culture integers. Blank or unparsable text, including text with a decimal
        // point, leaves the default: 1 for quantity and 0 for the others.
        int itemQty = 1;
        if (this.inputQty.Text.Trim().Length > 0)
        {
          try
          {
            itemQty = int.Parse(this.inputQty.Text, System.Globalization.CultureInfo.InvariantCulture);
          }
          catch
          {

          }
        }

        int itemCompra = 0;
        if (this.inputCompra.Text.Trim().Length > 0)
        {
          try
          {
            itemCompra = int.Parse(this.inputCompra.Text, System.Globalization.CultureInfo.InvariantCulture);
          }
          catch
          {

          }
        }

        int itemSugerido = 0;
        if (this.inputPrecio.Text.Trim().Length > 0)
        {
          try
          {
            itemSugerido = int.Parse(this.inputPrecio.Text, System.Globalization.CultureInfo.InvariantCulture);
          }
          catch
          {

          }
        }

        double itemDescuento = 0;
        double.TryParse(this.inputDescuento.Text, out itemDescuento);

        int itemUnitario = 0;
        // Unit cost is also read as an integer, so a derived value with decimals such as 850.5 is
        // passed as 0.
        int.TryParse(this.inputUnitario.Text, out itemUnitario);

        // A cost of 0, from an empty or unparsable field, stops the commit with a message and
        // leaves the fields as typed.
        if (itemCompra == 0)
        {
          service.err("Ingrese precio de compra");
          return;
        }

        if (activeLine > -1)
        {
          // productoActual holds the product JSON set by the most recent procesaADD call, or the
          // edited line's code and description.
          documento.editProductFromRestBuy(activeLine, productoActual, itemQty, itemCompra, itemDescuento, itemUnitario, itemSugerido);
          activeLine = -1;
          cancelEdit();
        }
        else
        {
          documento.addProductFromRestBuy(productoActual, itemQty, itemCompra, itemDescuento, itemUnitario, itemSugerido);
        }

        // rebuild recalculates and saves. The fields are then cleared and focus returns to the
        // code field for the next product.
        rebuild();
        save();
        labelDescripcion.Text = "*";
        inputPrecio.Text = "";
        inputCompra.Text = "";
        inputQty.Text = "";
        inputCode.Text = "";
        inputDescuento.Text = "";
        inputUnitario.Text = "";
        this.inputCode.Select();
        this.inputCode.Focus();
      }
    }

    private void Resultados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // A click on the header gives a row index of -1 and is ignored, as is any click on a closed
      // order.
      if (documento.closed == 0 && e.RowIndex >= 0)
      {
        this.activeLine = e.RowIndex;
        // Confirming the edit without a new lookup keeps the line's product.
        productoActual = new JObject { ["code"] = dt.Rows[activeLine][0].ToString(), ["description"] = dt.Rows[activeLine][2].ToString() };
        labelMod.Text = "MODIFICANDO LINEA " + (activeLine + 1).ToString() + "- CODIGO: " + dt.Rows[activeLine][0].ToString();
        labelMod.Visible = true;
        inputModBorrar.Visible = true;
        inputModCancel.Visible = true;
        this.inputCode.Enabled = true;
        this.inputCompra.Enabled = true;
        this.inputUnitario.Enabled = true;
        this.inputQty.Enabled = true;
        this.inputDescuento.Enabled = true;
        // The fields are filled from the grid row by column index. The cost field takes the list
        // price column, and the price field takes the sale price column.
        inputQty.Text = dt.Rows[activeLine][1].ToString();
        inputCode.Text = dt.Rows[activeLine][0].ToString();
        labelDescripcion.Text = dt.Rows[activeLine][2].ToString();
        inputDescuento.Text = dt.Rows[activeLine][4].ToString();
        inputCompra.Text = dt.Rows[activeLine][3].ToString();
        inputUnitario.Text = dt.Rows[activeLine][5].ToString();
        inputPrecio.Text = dt.Rows[activeLine][8].ToString();
        // Within this handler the order is open, so a disabled invoice field means the lines came
        // from autocompletar; focus then goes to the code field, and otherwise to quantity.
        if (!this.inputFactura.Enabled)
        {
          this.inputCode.Focus();
          this.inputCode.SelectAll();
        }
        else
        {
          inputQty.Focus();
          inputQty.SelectAll();
        }
      }

    }

    private void InputFactura_KeyUp(object sender, KeyEventArgs e)
    {
      // Return moves focus to the close button. inputFactura_KeyPress has already run
      // autocompletar for the same key, since KeyPress fires before KeyUp.
      if (e.KeyCode == Keys.Return)
      {
        this.button1.Focus();
      }
    }

    private void InputCode_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
    {

    }

    private void LabelDescripcion_Click(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// Uses the same unit cost derivation as the cost field, so editing either the cost or the
    /// discount keeps the unit cost in step.
    /// </summary>
    private void InputDescuento_KeyUp(object sender, KeyEventArgs e)
    {
      double compra = 0d;
      double descuento = 0d;

      double.TryParse(inputCompra.Text, out compra);
      double.TryParse(inputDescuento.Text, out descuento);
      inputUnitario.Text = Math.Round(compra - (compra * (descuento / 100)), 2).ToString();


      if (e.KeyCode == Keys.Return)
      {
        inputUnitario.Focus();
        inputUnitario.SelectAll();
      }
    }

    private void InputUnitario_KeyUp(object sender, KeyEventArgs e)
    {
      double compra = 0d;
      double unitario = 0d;

      double.TryParse(inputCompra.Text, out compra);
      double.TryParse(inputUnitario.Text, out unitario);

      // This is the reverse of the discount calculation: the percentage is derived from the cost
      // and the typed unit cost. For example, a cost of 1000 with a unit cost of 850 gives 15.
      // With no cost yet there is no percentage to derive.
      if (compra != 0)
        inputDescuento.Text = Math.Round((100 - (unitario * 100 / compra)), 2).ToString();


      // Return moves on to the price field, where the next Return commits the line.
      if (e.KeyCode == Keys.Return)
      {
        this.inputPrecio.Focus();
        this.inputPrecio.SelectAll();
      }
    }

    private void InputQty_KeyPress(object sender, KeyPressEventArgs e)
    {

      // Quantity accepts only digits and control keys such as Backspace.
      if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
      {
        e.Handled = true;
      }
    }

    private void InputDescuento_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Setting Handled drops the character, so only digits, control keys and a single dot reach
      // the text.
      if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '.'))
      {
        e.Handled = true;
      }

      // only allow one decimal point
      if (e.KeyChar == '.'
          && (sender as MaskedTextBox).Text.IndexOf('.') > -1)
      {
        e.Handled = true;
      }
    }

    private void InputDescuento_KeyDown(object sender, KeyEventArgs e)
    {
      // The comma key is turned into a dot appended at the end of the text, not at the caret, and
      // only if there is no dot yet. SuppressKeyPress keeps the comma itself out. For example,
      // "12" becomes "12.".
      if (e.KeyCode == Keys.Oemcomma)
      {
        e.SuppressKeyPress = true;
        if ((sender as MaskedTextBox).Text.IndexOf('.') == -1)
        {

          this.inputDescuento.Text += ".";
          this.inputDescuento.SelectionStart = this.inputDescuento.Text.Length;
          this.inputDescuento.SelectionLength = 0;

        }
      }
    }

    private void InputCompra_Leave(object sender, System.EventArgs e)
    {

    }

    private void InputModBorrar_Click(object sender, System.EventArgs e)
    {
      // The line is removed while activeLine still holds its index. cancelEdit then sets it to -1,
      // and rebuild refills the grid so the row indexes match the remaining lines again.
      documento.removeline(activeLine);
      cancelEdit();
      save();
      this.rebuild();
    }
    /// <summary>
    /// Leaves edit mode: it hides the edit banner and its buttons, clears the entry fields and
    /// returns focus to the code field. Fields enabled for editing stay enabled.
    /// </summary>
    void cancelEdit()
    {
      activeLine = -1;
      labelMod.Visible = false;
      inputModBorrar.Visible = false;
      inputModCancel.Visible = false;
      this.inputCode.Enabled = true;
      labelDescripcion.Text = "*";
      inputPrecio.Text = "";
      inputCompra.Text = "";
      inputQty.Text = "";
      inputCode.Text = "";
      inputDescuento.Text = "";
      inputUnitario.Text = "";
      this.inputCode.Select();
      this.inputCode.Focus();
    }

    private void InputModCancel_Click(object sender, System.EventArgs e)
    {
      cancelEdit();
    }

    private void Resultados_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {

    }

    private void InputUnitario_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '.'))
      {
        e.Handled = true;
      }

      // only allow one decimal point
      if (e.KeyChar == '.'
          && (sender as MaskedTextBox).Text.IndexOf('.') > -1)
      {
        e.Handled = true;
      }
    }

    private void InputUnitario_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Oemcomma)
      {

        e.SuppressKeyPress = true;
        if ((sender as MaskedTextBox).Text.IndexOf('.') == -1)
        {
          this.inputUnitario.Text += ".";
          this.inputUnitario.SelectionStart = this.inputUnitario.Text.Length;
          this.inputUnitario.SelectionLength = 0;
        }
      }
    }

    private void InputDescGlobalPorcentaje_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '.'))
      {
        e.Handled = true;
      }

      // only allow one decimal point
      if (e.KeyChar == '.'
          && (sender as MaskedTextBox).Text.IndexOf('.') > -1)
      {
        e.Handled = true;
      }
    }

    private void InputDescGlobalPorcentaje_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Oemcomma)
      {

        e.SuppressKeyPress = true;
        if ((sender as MaskedTextBox).Text.IndexOf('.') == -1)
        {
          this.inputDescGlobalPorcentaje.Text += ".";
          this.inputDescGlobalPorcentaje.SelectionStart = this.inputDescGlobalPorcentaje.Text.Length;
          this.inputDescGlobalPorcentaje.SelectionLength = 0;
        }
      }
    }

    private void InputDescGlobalMonto_KeyUp(object sender, KeyEventArgs e)
    {
      // Runs on every key release in the field, including arrow and Tab keys, so each release
      // recalculates and saves the order.
      double subt = this.documento.Subtotal;
      double monto = 0;
      double.TryParse(this.inputDescGlobalMonto.Text, out monto);
      // The percentage is the amount over the subtotal, rounded to two places. For example, 2000
      // of 20000 gives 10; with no subtotal yet it is 0. The two global fields are kept in step,
      // and rebuild then reads both.
      this.inputDescGlobalPorcentaje.Text = subt == 0 ? "0" : Math.Round(((monto * 100) / subt), 2).ToString();
      this.rebuild();
    }

    private void InputDescGlobalMonto_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Oemcomma)
      {

        e.SuppressKeyPress = true;
        if ((sender as MaskedTextBox).Text.IndexOf('.') == -1)
        {

          this.inputDescGlobalMonto.Text += ".";
          this.inputDescGlobalMonto.SelectionStart = this.inputDescGlobalMonto.Text.Length;
          this.inputDescGlobalMonto.SelectionLength = 0;
        }
      }
    }

    private void InputDescGlobalMonto_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '.'))
      {
        e.Handled = true;
      }

      // only allow one decimal point
      if (e.KeyChar == '.'
          && (sender as MaskedTextBox).Text.IndexOf('.') > -1)
      {
        e.Handled = true;
      }

    }

    private void InputDescGlobalPorcentaje_KeyUp(object sender, KeyEventArgs e)
    {
      // The amount is the subtotal times the percentage, rounded to a whole number with
      // Math.Round's default to-even midpoint rule. For example, 12.5 percent of 20000 gives 2500,
      // and 10 percent of 25 gives 2.5, which rounds to 2. rebuild then reads both fields.
      double subt = this.documento.Subtotal;
      double porc = 0d;
      double.TryParse(this.inputDescGlobalPorcentaje.Text, out porc);
      this.inputDescGlobalMonto.Text = Math.Round((subt * (porc / 100)), 0).ToString();
      this.rebuild();
    }

    private void Label13_Click(object sender, EventArgs e)
    {

    }

    private void button3_Click(object sender, EventArgs e)
    {
      autocompletar();
    }
    /// <summary>
    /// Fills the order from a supplier invoice found by the supplier code in inputRUT and the typed
    /// invoice number. The invoice field is disabled after a successful load, and that disabled
    /// state is what stops a second load. An error reply is shown as one general message instead of
    /// the service's text.
    /// </summary>
    void autocompletar()
    {
      if (!this.inputFactura.Enabled)
      {
        Console.Write("second click prevented");
      }
      else
      {
        if (inputFactura.Text.Trim().Length == 0)
        {
          service.err("Ingrese número de factura");
        }
        else
        {

          JObject respuesta = (JObject)JsonConvert.DeserializeObject(service.consultarFacturaCompra(this.inputRUT.Text, this.inputFactura.Text));
          if (respuesta.ContainsKey("error"))
          {
            service.err("Error al obtener documento");
          }
          else
          {
            // The reply's "json" value is itself JSON text holding a "Detalle" line array and a
            // "DscRcgGlobal" object, so it is parsed a second time.
            JObject jsonData = JObject.Parse(respuesta["json"].ToString());
            JArray detalleData = JArray.Parse(jsonData["Detalle"].ToString());
            if (detalleData.Count == 0)
            {
              service.err("Factura sin detalle");
            }
            else
            {
              int lineNo = 0;
              // Invoice lines are added to any lines already on the order. They carry no per-line
              // discount, and LineNo counts from 0 within this invoice.
              foreach (var linea in detalleData)
              {
                documento.addLinea(new Linea()
                {
                  Qty = linea["QtyItem"].Value<int>(),
                  Code = linea["mycode"].ToString(),
                  Description = linea["mydesc"].ToString(),
                  Total = linea["MontoItem"].Value<int>(),
                  Price = linea["PrcItem"].Value<int>(),
                  salePrice = linea["price"].Value<int>(),
                  descuentoValor = 0,
                  descuentoPorcentaje = 0,
                  LineNo = lineNo
                });
                lineNo++;
              }


              JObject descuentoGlobal = JObject.Parse(jsonData["DscRcgGlobal"].ToString());

              // ** TERMINA DE CARGAR TABLA **//
              inputFactura.Enabled = false;

              // The first rebuild brings Subtotal up to date with the new lines, because the
              // global amount below is derived from it. The second rebuild applies the invoice's
              // global discount. For example, a subtotal of 50000 with ValorDR 10 gives an amount
              // of 5000.
              rebuild();

              double subt = documento.Subtotal;
              inputDescGlobalPorcentaje.Text = descuentoGlobal["ValorDR"].Value<string>();
              inputDescGlobalMonto.Text = Math.Round((subt * (descuentoGlobal["ValorDR"].Value<double>() / 100)), 0).ToString();

              rebuild();
              labelDescripcion.Text = "*";
              inputPrecio.Text = "";
              inputCompra.Text = "";
              inputQty.Text = "";
              inputCode.Text = "";
              inputDescuento.Text = "";
              inputUnitario.Text = "";
              this.inputCode.Select();
              this.inputCode.Focus();
            }
          }
        }
      }
    }

    private void inputFactura_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Return in the invoice field loads the invoice, the same as the Autocompletar button.
      if (e.KeyChar == (char)Keys.Return)
        autocompletar();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pedido));
      this.resultados = new System.Windows.Forms.DataGridView();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.inputName = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.inputRUT = new System.Windows.Forms.MaskedTextBox();
      this.btnSearch = new System.Windows.Forms.Button();
      this.button1 = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.button3 = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.inputFactura = new System.Windows.Forms.MaskedTextBox();
      this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
      this.label19 = new System.Windows.Forms.Label();
      this.inputDescGlobalMonto = new System.Windows.Forms.MaskedTextBox();
      this.totalSubtotal = new System.Windows.Forms.Label();
      this.label16 = new System.Windows.Forms.Label();
      this.inputDescGlobalPorcentaje = new System.Windows.Forms.MaskedTextBox();
      this.totalPAGAR = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this.totalIVA = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.totalNETO = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.label17 = new System.Windows.Forms.Label();
      this.label18 = new System.Windows.Forms.Label();
      this.button2 = new System.Windows.Forms.Button();
      this.inputCode = new System.Windows.Forms.MaskedTextBox();
      this.inputQty = new System.Windows.Forms.MaskedTextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.inputCompra = new System.Windows.Forms.MaskedTextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.inputUltimoCompra = new System.Windows.Forms.MaskedTextBox();
      this.label8 = new System.Windows.Forms.Label();
      this.inputPrecio = new System.Windows.Forms.MaskedTextBox();
      this.labelDescripcion = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.inputDescuento = new System.Windows.Forms.MaskedTextBox();
      this.inputUnitario = new System.Windows.Forms.MaskedTextBox();
      this.gp3 = new System.Windows.Forms.GroupBox();
      this.label14 = new System.Windows.Forms.Label();
      this.inputModBorrar = new System.Windows.Forms.Button();
      this.labelMod = new System.Windows.Forms.Label();
      this.inputModCancel = new System.Windows.Forms.Button();
      this.label15 = new System.Windows.Forms.Label();
      this.labelDescuento = new System.Windows.Forms.Label();
      this.label20 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.resultados)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.gp3.SuspendLayout();
      this.SuspendLayout();
      // 
      // resultados
      // 
      this.resultados.BackgroundColor = System.Drawing.Color.White;
      this.resultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.resultados.Location = new System.Drawing.Point(12, 125);
      this.resultados.Name = "resultados";
      this.resultados.Size = new System.Drawing.Size(838, 342);
      this.resultados.TabIndex = 0;
      this.resultados.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Resultados_CellDoubleClick);
      this.resultados.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.Resultados_RowPostPaint);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.inputName);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.inputRUT);
      this.groupBox1.Controls.Add(this.btnSearch);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(838, 100);
      this.groupBox1.TabIndex = 1;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Proveedor";
      this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
      // 
      // inputName
      // 
      this.inputName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.inputName.Location = new System.Drawing.Point(95, 58);
      this.inputName.Name = "inputName";
      this.inputName.Size = new System.Drawing.Size(489, 24);
      this.inputName.TabIndex = 5;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(19, 65);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(70, 13);
      this.label2.TabIndex = 7;
      this.label2.Text = "Razon Social";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(19, 29);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(30, 13);
      this.label1.TabIndex = 6;
      this.label1.Text = "RUT";
      // 
      // inputRUT
      // 
      this.inputRUT.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
      this.inputRUT.Location = new System.Drawing.Point(96, 21);
      this.inputRUT.Name = "inputRUT";
      this.inputRUT.Size = new System.Drawing.Size(162, 24);
      this.inputRUT.TabIndex = 5;
      // 
      // btnSearch
      // 
      this.btnSearch.Location = new System.Drawing.Point(706, 19);
      this.btnSearch.Name = "btnSearch";
      this.btnSearch.Size = new System.Drawing.Size(125, 32);
      this.btnSearch.TabIndex = 2;
      this.btnSearch.Text = "Buscar Proveedor (F3)";
      this.btnSearch.UseVisualStyleBackColor = true;
      this.btnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
      // 
      // button1
      // 
      this.button1.Location = new System.Drawing.Point(975, 592);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(125, 32);
      this.button1.TabIndex = 3;
      this.button1.Text = "Generar Pedido (F3)";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.Button1_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.button3);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this.label11);
      this.groupBox2.Controls.Add(this.inputFactura);
      this.groupBox2.Controls.Add(this.dateTimePicker1);
      this.groupBox2.Location = new System.Drawing.Point(866, 12);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(234, 167);
      this.groupBox2.TabIndex = 4;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Antecedentes comerciales";
      // 
      // button3
      // 
      this.button3.Location = new System.Drawing.Point(109, 123);
      this.button3.Name = "button3";
      this.button3.Size = new System.Drawing.Size(111, 31);
      this.button3.TabIndex = 8;
      this.button3.Text = "Autocompletar";
      this.button3.UseVisualStyleBackColor = true;
      this.button3.Click += new System.EventHandler(this.button3_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.Location = new System.Drawing.Point(113, 35);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(97, 20);
      this.label3.TabIndex = 26;
      this.label3.Text = "Vencimiento";
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label11.ForeColor = System.Drawing.Color.Black;
      this.label11.Location = new System.Drawing.Point(6, 93);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(97, 20);
      this.label11.TabIndex = 25;
      this.label11.Text = "Nro. Factura";
      this.label11.Click += new System.EventHandler(this.Label11_Click);
      // 
      // inputFactura
      // 
      this.inputFactura.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.inputFactura.Location = new System.Drawing.Point(109, 86);
      this.inputFactura.Name = "inputFactura";
      this.inputFactura.Size = new System.Drawing.Size(111, 31);
      this.inputFactura.TabIndex = 8;
      this.inputFactura.KeyPress += this.inputFactura_KeyPress;
      this.inputFactura.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputFactura_KeyUp);
      // 
      // dateTimePicker1
      // 
      this.dateTimePicker1.Location = new System.Drawing.Point(10, 58);
      this.dateTimePicker1.Name = "dateTimePicker1";
      this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
      this.dateTimePicker1.TabIndex = 0;
      // 
      // label19
      // 
      this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label19.Location = new System.Drawing.Point(889, 239);
      this.label19.Name = "label19";
      this.label19.Size = new System.Drawing.Size(211, 25);
      this.label19.TabIndex = 33;
      this.label19.Text = "Descuento global";
      this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // inputDescGlobalMonto
      // 
      this.inputDescGlobalMonto.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.inputDescGlobalMonto.Location = new System.Drawing.Point(1004, 269);
      this.inputDescGlobalMonto.Name = "inputDescGlobalMonto";
      this.inputDescGlobalMonto.Size = new System.Drawing.Size(96, 31);
      this.inputDescGlobalMonto.TabIndex = 31;
      this.inputDescGlobalMonto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputDescGlobalMonto_KeyDown);
      this.inputDescGlobalMonto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputDescGlobalMonto_KeyPress);
      this.inputDescGlobalMonto.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputDescGlobalMonto_KeyUp);
      // 
      // totalSubtotal
      // 
      this.totalSubtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.totalSubtotal.Location = new System.Drawing.Point(890, 208);
      this.totalSubtotal.Name = "totalSubtotal";
      this.totalSubtotal.Size = new System.Drawing.Size(210, 25);
      this.totalSubtotal.TabIndex = 28;
      this.totalSubtotal.Text = "$ 0";
      this.totalSubtotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label16
      // 
      this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label16.Location = new System.Drawing.Point(890, 182);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(210, 24);
      this.label16.TabIndex = 29;
      this.label16.Text = "Subtotal";
      this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // inputDescGlobalPorcentaje
      // 
      this.inputDescGlobalPorcentaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.inputDescGlobalPorcentaje.Location = new System.Drawing.Point(877, 269);
      this.inputDescGlobalPorcentaje.Name = "inputDescGlobalPorcentaje";
      this.inputDescGlobalPorcentaje.Size = new System.Drawing.Size(55, 31);
      this.inputDescGlobalPorcentaje.TabIndex = 27;
      this.inputDescGlobalPorcentaje.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputDescGlobalPorcentaje_KeyDown);
      this.inputDescGlobalPorcentaje.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputDescGlobalPorcentaje_KeyPress);
      this.inputDescGlobalPorcentaje.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputDescGlobalPorcentaje_KeyUp);
      // 
      // totalPAGAR
      // 
      this.totalPAGAR.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.totalPAGAR.Location = new System.Drawing.Point(889, 527);
      this.totalPAGAR.Name = "totalPAGAR";
      this.totalPAGAR.Size = new System.Drawing.Size(211, 25);
      this.totalPAGAR.TabIndex = 24;
      this.totalPAGAR.Text = "$ 0";
      this.totalPAGAR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label13
      // 
      this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label13.Location = new System.Drawing.Point(889, 499);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(211, 25);
      this.label13.TabIndex = 23;
      this.label13.Text = "Total a pagar";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.label13.Click += new System.EventHandler(this.Label13_Click);
      // 
      // totalIVA
      // 
      this.totalIVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.totalIVA.Location = new System.Drawing.Point(889, 470);
      this.totalIVA.Name = "totalIVA";
      this.totalIVA.Size = new System.Drawing.Size(211, 25);
      this.totalIVA.TabIndex = 22;
      this.totalIVA.Text = "$ 0";
      this.totalIVA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label10
      // 
      this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label10.Location = new System.Drawing.Point(890, 442);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(210, 25);
      this.label10.TabIndex = 21;
      this.label10.Text = "IVA";
      this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // totalNETO
      // 
      this.totalNETO.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.totalNETO.Location = new System.Drawing.Point(889, 411);
      this.totalNETO.Name = "totalNETO";
      this.totalNETO.Size = new System.Drawing.Size(211, 25);
      this.totalNETO.TabIndex = 19;
      this.totalNETO.Text = "$ 0";
      this.totalNETO.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label9
      // 
      this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label9.Location = new System.Drawing.Point(889, 382);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(211, 25);
      this.label9.TabIndex = 20;
      this.label9.Text = "Monto neto";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label17
      // 
      this.label17.AutoSize = true;
      this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label17.Location = new System.Drawing.Point(934, 271);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(31, 25);
      this.label17.TabIndex = 30;
      this.label17.Text = "%";
      // 
      // label18
      // 
      this.label18.AutoSize = true;
      this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label18.Location = new System.Drawing.Point(978, 272);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(24, 25);
      this.label18.TabIndex = 32;
      this.label18.Text = "$";
      // 
      // button2
      // 
      this.button2.Location = new System.Drawing.Point(12, 592);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(125, 32);
      this.button2.TabIndex = 5;
      this.button2.Text = "Cancelar (ESC)";
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new System.EventHandler(this.Button2_Click);
      // 
      // inputCode
      // 
      this.inputCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
      this.inputCode.Location = new System.Drawing.Point(15, 528);
      this.inputCode.Name = "inputCode";
      this.inputCode.Size = new System.Drawing.Size(97, 24);
      this.inputCode.TabIndex = 8;
      this.inputCode.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.InputCode_MaskInputRejected);
      this.inputCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputCode_KeyUp);
      // 
      // inputQty
      // 
      this.inputQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
      this.inputQty.Location = new System.Drawing.Point(128, 528);
      this.inputQty.Name = "inputQty";
      this.inputQty.Size = new System.Drawing.Size(78, 24);
      this.inputQty.TabIndex = 9;
      this.inputQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputQty_KeyPress);
      this.inputQty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputQty_KeyUp);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(125, 512);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(49, 13);
      this.label4.TabIndex = 10;
      this.label4.Text = "Cantidad";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(12, 512);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(40, 13);
      this.label5.TabIndex = 11;
      this.label5.Text = "Código";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(222, 512);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(73, 13);
      this.label6.TabIndex = 13;
      this.label6.Text = "Precio original";
      // 
      // inputCompra
      // 
      this.inputCompra.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
      this.inputCompra.Location = new System.Drawing.Point(222, 528);
      this.inputCompra.Name = "inputCompra";
      this.inputCompra.Size = new System.Drawing.Size(89, 24);
      this.inputCompra.TabIndex = 12;
      this.inputCompra.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputCompra_KeyUp);
      this.inputCompra.Leave += new System.EventHandler(this.InputCompra_Leave);
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(9, 24);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(74, 13);
      this.label7.TabIndex = 15;
      this.label7.Text = "Ult. P/Compra";
      // 
      // inputUltimoCompra
      // 
      this.inputUltimoCompra.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
      this.inputUltimoCompra.Location = new System.Drawing.Point(12, 40);
      this.inputUltimoCompra.Name = "inputUltimoCompra";
      this.inputUltimoCompra.Size = new System.Drawing.Size(89, 24);
      this.inputUltimoCompra.TabIndex = 14;
      this.inputUltimoCompra.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.InputUltimoCompra_MaskInputRejected);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(108, 24);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(78, 13);
      this.label8.TabIndex = 17;
      this.label8.Text = "P.Venta Actual";
      // 
      // inputPrecio
      // 
      this.inputPrecio.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
      this.inputPrecio.Location = new System.Drawing.Point(111, 40);
      this.inputPrecio.Name = "inputPrecio";
      this.inputPrecio.Size = new System.Drawing.Size(81, 24);
      this.inputPrecio.TabIndex = 16;
      this.inputPrecio.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.InputPrecio_MaskInputRejected);
      this.inputPrecio.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputPrecio_KeyUp);
      // 
      // labelDescripcion
      // 
      this.labelDescripcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDescripcion.Location = new System.Drawing.Point(12, 562);
      this.labelDescripcion.Name = "labelDescripcion";
      this.labelDescripcion.Size = new System.Drawing.Size(494, 21);
      this.labelDescripcion.TabIndex = 18;
      this.labelDescripcion.Text = "*";
      this.labelDescripcion.Click += new System.EventHandler(this.LabelDescripcion_Click);
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(326, 512);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(76, 13);
      this.label12.TabIndex = 19;
      this.label12.Text = "Descuento (%)";
      // 
      // inputDescuento
      // 
      this.inputDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
      this.inputDescuento.Location = new System.Drawing.Point(329, 528);
      this.inputDescuento.Name = "inputDescuento";
      this.inputDescuento.Size = new System.Drawing.Size(79, 24);
      this.inputDescuento.TabIndex = 20;
      this.inputDescuento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputDescuento_KeyDown);
      this.inputDescuento.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputDescuento_KeyPress);
      this.inputDescuento.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputDescuento_KeyUp);
      // 
      // inputUnitario
      // 
      this.inputUnitario.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
      this.inputUnitario.Location = new System.Drawing.Point(422, 528);
      this.inputUnitario.Name = "inputUnitario";
      this.inputUnitario.Size = new System.Drawing.Size(84, 24);
      this.inputUnitario.TabIndex = 21;
      this.inputUnitario.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputUnitario_KeyDown);
      this.inputUnitario.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputUnitario_KeyPress);
      this.inputUnitario.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputUnitario_KeyUp);
      // 
      // gp3
      // 
      this.gp3.Controls.Add(this.inputUltimoCompra);
      this.gp3.Controls.Add(this.label7);
      this.gp3.Controls.Add(this.inputPrecio);
      this.gp3.Controls.Add(this.label8);
      this.gp3.Location = new System.Drawing.Point(650, 488);
      this.gp3.Name = "gp3";
      this.gp3.Size = new System.Drawing.Size(200, 95);
      this.gp3.TabIndex = 22;
      this.gp3.TabStop = false;
      this.gp3.Text = "Adicional";
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(419, 512);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(59, 13);
      this.label14.TabIndex = 23;
      this.label14.Text = "Precio final";
      // 
      // inputModBorrar
      // 
      this.inputModBorrar.Location = new System.Drawing.Point(385, 478);
      this.inputModBorrar.Name = "inputModBorrar";
      this.inputModBorrar.Size = new System.Drawing.Size(87, 26);
      this.inputModBorrar.TabIndex = 34;
      this.inputModBorrar.Text = "Borrar Linea";
      this.inputModBorrar.UseVisualStyleBackColor = true;
      this.inputModBorrar.Visible = false;
      this.inputModBorrar.Click += new System.EventHandler(this.InputModBorrar_Click);
      // 
      // labelMod
      // 
      this.labelMod.BackColor = System.Drawing.Color.Gold;
      this.labelMod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMod.ForeColor = System.Drawing.Color.SteelBlue;
      this.labelMod.Location = new System.Drawing.Point(15, 480);
      this.labelMod.Name = "labelMod";
      this.labelMod.Padding = new System.Windows.Forms.Padding(5);
      this.labelMod.Size = new System.Drawing.Size(365, 23);
      this.labelMod.TabIndex = 35;
      this.labelMod.Text = "MODIFICANDO LINEA";
      this.labelMod.Visible = false;
      // 
      // inputModCancel
      // 
      this.inputModCancel.Location = new System.Drawing.Point(478, 478);
      this.inputModCancel.Name = "inputModCancel";
      this.inputModCancel.Size = new System.Drawing.Size(87, 26);
      this.inputModCancel.TabIndex = 36;
      this.inputModCancel.Text = "Cancelar (ESC)";
      this.inputModCancel.UseVisualStyleBackColor = true;
      this.inputModCancel.Visible = false;
      this.inputModCancel.Click += new System.EventHandler(this.InputModCancel_Click);
      // 
      // label15
      // 
      this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label15.Location = new System.Drawing.Point(891, 309);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(211, 25);
      this.label15.TabIndex = 37;
      this.label15.Text = "Total descuento";
      this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labelDescuento
      // 
      this.labelDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDescuento.Location = new System.Drawing.Point(886, 334);
      this.labelDescuento.Name = "labelDescuento";
      this.labelDescuento.Size = new System.Drawing.Size(211, 25);
      this.labelDescuento.TabIndex = 38;
      this.labelDescuento.Text = "- $ 0";
      this.labelDescuento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label20
      // 
      this.label20.AutoSize = true;
      this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label20.Location = new System.Drawing.Point(855, 272);
      this.label20.Name = "label20";
      this.label20.Size = new System.Drawing.Size(19, 25);
      this.label20.TabIndex = 39;
      this.label20.Text = "-";
      // 
      // Pedido
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(1112, 636);
      this.Controls.Add(this.label20);
      this.Controls.Add(this.labelDescuento);
      this.Controls.Add(this.label15);
      this.Controls.Add(this.inputModCancel);
      this.Controls.Add(this.labelMod);
      this.Controls.Add(this.inputModBorrar);
      this.Controls.Add(this.label19);
      this.Controls.Add(this.label14);
      this.Controls.Add(this.inputDescGlobalMonto);
      this.Controls.Add(this.gp3);
      this.Controls.Add(this.totalSubtotal);
      this.Controls.Add(this.inputUnitario);
      this.Controls.Add(this.label16);
      this.Controls.Add(this.inputDescuento);
      this.Controls.Add(this.inputDescGlobalPorcentaje);
      this.Controls.Add(this.label12);
      this.Controls.Add(this.labelDescripcion);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.inputCompra);
      this.Controls.Add(this.totalPAGAR);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label13);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.totalIVA);
      this.Controls.Add(this.inputQty);
      this.Controls.Add(this.label10);
      this.Controls.Add(this.inputCode);
      this.Controls.Add(this.totalNETO);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.label9);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.label17);
      this.Controls.Add(this.label18);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.resultados);
      this.Name = "Pedido";
      this.Text = "Pedido";
      this.Load += new System.EventHandler(this.Pedido_Load);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Pedido_KeyUp);
      ((System.ComponentModel.ISupportInitialize)(this.resultados)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.gp3.ResumeLayout(false);
      this.gp3.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
