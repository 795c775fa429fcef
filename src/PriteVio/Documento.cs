/*
 * Holds a sales document (its line items, client and monetary totals) and turns the lines into
 * priced totals. Lines arrive through AgregarLinea, which merges repeats of a product, or all at
 * once through setLineas. calcular then regroups them, picks a retail or wholesale price per line,
 * may split a line into a wholesale part and a retail remainder, replaces the line list and fills
 * Subtotal, Neto, Iva, Descuento and Total. After any change to the lines, calcular must run again
 * for the totals to match them. getLineas and setLineas hand over the live list, not a copy.
 */
#pragma warning disable 1591

namespace PriteVio
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Newtonsoft.Json.Linq;

    public class Documento
    {
        public string Cotizacion { get; set; }
        public double Descuento { get; set; }
        public string Folio { get; set; }
        public int IDAutor { get; set; }
        public double Iva { get; set; }
        public double Neto { get; set; }
        public int sii { get; set; }
        public double Subtotal { get; set; }
        public string Sucursal { get; set; }
        public int Tipo { get; set; }
        public double Total { get; set; }
        /// <summary>
        /// Public field rather than a property. getLineas, setLineas and ResetLinea all act on this
        /// same list object, and calcular swaps in a new one.
        /// </summary>
        public List<Linea> Lineas = new List<Linea> { };
        /// <summary>
        /// Starts as an empty Cliente with ID 0 until setCliente replaces it.
        /// </summary>
        public Cliente cliente = new Cliente();
        public string Vendedor { get; set; }
        public string VendedorNombre { get; set; }
        public double payCash { get; set; }
        public double payTef { get; set; }
        public double payCards { get; set; }
        public double payCheques { get; set; }
        /// <summary>
        /// Nueva linea del documento....
        /// </summary>
        /// <param name="linea"></param>
        public void AgregarLinea(Linea linea)
        {
            
            // Merges by IDProducto. If the product already has a line, the incoming quantity is
            // added to the first such line and the passed Linea object is not stored. For example,
            // an existing quantity of 2 plus an incoming 3 leaves one line with 5.
            int nuevo = 1;
            foreach (var i in this.getLineas())
            {
                if (i.IDProducto.Equals(linea.IDProducto))
                {
                    i.Cantidad = (i.Cantidad + linea.Cantidad);
                    nuevo = 0;
                    break;
                }
            }
            if (nuevo == 1)
            {
                this.Lineas.Add(linea);
            }
        }
        /// <summary>
        /// pierde una linea del documento.
        /// </summary>
        /// <param name="index"></param>
        public void BorrarLinea(int index)
        {
            foreach (Linea i in this.Lineas)
            {
                
            }
        }
        /// <summary>
        /// Realiza los calculos de la venta... configurando
        /// todos los elementos del documento.
        /// </summary>
        public void calcular()
        {
            // Totals are zeroed first so that repeated calls recompute them instead of adding to
            // earlier results.
            this.Subtotal = 0;
            this.Descuento = 0;
            
           
            this.Neto = 0;
            this.Iva = 0;
            this.Total = 0;
            Boolean qualified;



            /**
             *  Variables para calcular in armatoste. La variable productos guarda la cantidad agrupada,
             *  y la de alias, reduce elementos para no agregar productos extra al cálculo.
             */

            Dictionary<int, double> productos = new Dictionary<int, double>();
            // alias holds, per Configurable group, the largest multiple of the group's threshold
            // that fits in the group's total quantity. This is the budget of units that may get
            // the wholesale price.
            Dictionary<int, double> alias = new Dictionary<int, double>();
            // Keeps the CantidadMayor of the first line seen in each group; later lines of the
            // same group do not change it.
            Dictionary<int, int> mayorista = new Dictionary<int, int>();

            /**
             * agrupador de productos configurables
             */

            try
            {
                foreach (var i in this.Lineas)
                {
                    /**
                     *  Cálculo de: cantidad agregada de productos configurables.
                     */
                    if (i.Configurable > 0)
                    {
                        // Only Configurable values above 0 form groups, so productos and alias
                        // never get key 0.
                        if (!productos.ContainsKey(i.Configurable))
                        {
                            productos[i.Configurable] = i.Cantidad;
                            mayorista[i.Configurable] = i.CantidadMayor;
                        }
                        else
                        {
                            productos[i.Configurable] += i.Cantidad;
                        }
                    }
                }

                foreach (KeyValuePair<int, double> entry in productos)
                {
                    // Example: the group totals 14 and the threshold is 6, so (int)(14/6)=2 and
                    // the next line gives alias 12.
                    alias[entry.Key] = ((int)(entry.Value / mayorista[entry.Key]));
                    alias[entry.Key] *= mayorista[entry.Key];
                }

            }
            catch { }

            // Retail remainders split off wholesale lines are gathered here and appended only
            // after the pricing loop. Adding to LineasFiltradas while the foreach walks it would
            // throw.
            List<Linea> nuevosmacros = new List<Linea> { };

            /**
             *  apilador. agrupar mismos productos en una sola linea:
             *  asegurarse de que no hayan productos iguales en líneas diferentes.
             */

            List<Linea> LineasFiltradas = new List<Linea> { };
            // Folds lines with the same IDProducto into the first one. The Linea objects are
            // shared with this.Lineas, so their Cantidad changes in place.
            foreach (var linea in this.Lineas)
            {
                int apilar = 0;

                foreach (var item in LineasFiltradas)
                {
                    if (item.IDProducto == linea.IDProducto)
                    {
                        item.Cantidad += linea.Cantidad;
                        apilar = 1;
                    }
                }
                if (apilar == 0)
                {
                    LineasFiltradas.Add(linea);
                }
            }

            /**
                     *  Cálculos de cantidades de productos y la derivación de precios.
                     * */
            try
            {
                foreach (var i in LineasFiltradas)
                {
                    Console.WriteLine("Verificando prod. id: " + i.IDProducto + " - qty: " + i.Cantidad);
                    double excedente = 0;
                    // With Omore set, a line is priced all-or-nothing and never split. It reaches
                    // wholesale when its own quantity, or its group's total, reaches
                    // CantidadMayor.
                    if (i.Omore != 0) // Producto spam de bebestibles.
                    {
                        // sólo si la cantidad individual de producto o la cantidad del producto configurable del mismo grupo (de tener uno)
                        // suman la cantidad mayorista.

                        if (i.Cantidad >= i.CantidadMayor)
                        {
                            qualified = true;
                        }
                        else
                        {
                            // The check on Configurable != 0 comes first, so productos is never
                            // indexed with 0, a key it never holds.
                            qualified = i.Configurable != 0 && productos[i.Configurable] >= i.CantidadMayor;
                        }

                        // Calificados (PRECIO MAYORISTA).
                        if (qualified == true)
                        {
                            if (i.CantidadMayor > 0)
                            {
                                i.Precio = i.PrecioVentaMayor;
                            }
                            else
                            {
                                i.Precio = i.PrecioVentaMenor;
                            }
                        }
                        else
                        {
                            i.Precio = i.PrecioVentaMenor;
                        }
                    }
                    else
                    {
                        // Lines of a qualifying group use up the alias budget in list order. Once
                        // the budget reaches 0, later lines of the group fall through to the
                        // per-line rules below.
                        if (i.CantidadMayor > 0 && i.Configurable != 0 && productos[i.Configurable] >= i.CantidadMayor && alias[i.Configurable] > 0) // subproducto configurable que sume cantidad precio mayorista
                        {
                            // la cantidad calificable, es mayor a lo que se puede mayoristear.
                            if (alias[i.Configurable] < i.Cantidad) // cantidad del configurable así es mayor a lo que se puede mayorista
                            {
                                // Example: the budget is 3 and the line has 5. A clone of 2 goes
                                // at the retail price, this line keeps 3 at the wholesale price,
                                // and the budget drops to 0.
                                double nuevacantidad = i.Cantidad - alias[i.Configurable];
                                if (nuevacantidad > 0) // excedente automático.
                                {
                                    Linea macro = i.Clone();
                                    macro.Cantidad = nuevacantidad;
                                    macro.Precio = macro.PrecioVentaMenor;
                                    macro.Total = macro.Cantidad * macro.Precio;
                                    nuevosmacros.Add(macro);
                                }
                                i.Precio = i.PrecioVentaMayor;
                                i.Cantidad = alias[i.Configurable];
                                alias[i.Configurable] = 0;
                            }
                            else // cantidad de configurable no excede lo que se puede mayorista
                            {
                                i.Precio = i.PrecioVentaMayor;
                                alias[i.Configurable] -= i.Cantidad;
                            }
                        }
                        else if (i.CantidadMayor <= 0 || i.Cantidad < i.CantidadMayor || i.PrecioVentaMayor == i.PrecioVentaMenor) // mayoristeo por parte...
                        {
                            i.Precio = i.PrecioVentaMenor;
                        }
                        else //mayorista
                        {
                            // Example: 14 units with a threshold of 6 gives excedente 2. A clone
                            // of 2 goes at retail and this line keeps 12 at wholesale.
                            excedente = i.Cantidad % i.CantidadMayor;
                            if (excedente > 0)
                            {
                                Linea macro = i.Clone();
                                macro.Cantidad = excedente;
                                macro.Precio = macro.PrecioVentaMenor;
                                nuevosmacros.Add(macro);
                            }
                            i.Cantidad = i.Cantidad - excedente;
                            i.Precio = i.PrecioVentaMayor;
                        }
                    }
                    Console.WriteLine("Cantidad " + i.Cantidad + " - precio " + i.Precio);
                    i.Total = i.Cantidad * i.Precio;

                }
                foreach (var i in nuevosmacros)
                {
                    Console.WriteLine("Agregando linea producto id " + i.IDProducto + " x " + i.Cantidad + " $ " + i.Precio);
                    LineasFiltradas.Add(i);
                }
                // The document now points at the filtered list with the appended remainders. The
                // earlier list object is no longer referenced here.
                this.setLineas(LineasFiltradas);

            }
            catch (Exception ex)
            {
                // If pricing throws, setLineas is skipped and the totals below use this.Lineas as
                // it stands.
                Console.WriteLine(ex.StackTrace);
            }
            // Every line's Total is recomputed, including cloned remainders whose Total was never
            // set. Lines are renumbered from 1, since clones carry their source's NumeroLinea.
            int numerolinea = 1;
            foreach (var i in this.getLineas())
            {
                i.Total = i.Cantidad * i.Precio;
                i.NumeroLinea = numerolinea;
                this.Subtotal += i.Total;
                numerolinea += 1;
            }

            // Example: a Subtotal of 1190 gives Neto 1000 and Iva 190, so Neto + Iva always equals
            // Subtotal.
            this.Neto = Math.Round(this.Subtotal / 1.19);
            this.Iva = (this.Subtotal - this.Neto);
            this.Descuento = 0;
            //total inicial    
            this.Total = this.Neto + this.Iva - this.Descuento;
            // manejar la moneda... necesita una correccion en $5 pesos cl
    

            double resto = this.Total % 10;

            // Rounds Total to a multiple of 10 and records the adjustment in Descuento. 1234
            // becomes 1230 with Descuento 4; 1237 becomes 1240 with Descuento -3.
            if (resto > 0 && resto <= 5)
            {
                this.Total -= resto;
                this.Descuento = resto;
            }
            else if (resto > 5)
            {
                this.Total += (10 - resto);
                this.Descuento = (10 - resto) * -1;
            }
            // Rebuilding Total from its parts gives the same rounded value, because Descuento
            // already holds the signed adjustment.
            this.Total = this.Neto + this.Iva - this.Descuento;
        }

        public Cliente getCliente()
        {
            return this.cliente;
        }
        /// <summary>
        /// Obtiene las lineas del documento, para ser exhibidas o trabajadas.
        /// </summary>
        /// <returns></returns>
        public List<Linea> getLineas()
        {
            // Returns the live list, so callers that edit it change the document directly.
            return this.Lineas;
        }
        /// <summary>
        /// Resetea las lineas del documento entero. 
        /// </summary>
        public void ResetLinea()
        {
            // Clears the list in place, which also empties any reference a caller got from
            // getLineas or passed to setLineas.
            this.Lineas.Clear();
        }

        public void setCliente(Cliente cliente)
        {
            this.cliente = cliente;
        }

        public void setLineas(List<Linea> lineas)
        {
            // Stores the caller's list itself, with no copy.
            this.Lineas = lineas;
        }
    }

}
#pragma warning restore 1591
