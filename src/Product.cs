/*
 * Product entity with two name fields, two descriptions and a company, linked to a uvw row by
 * uvwId and to its details, stocks, transfor rows and order lines.
 */
namespace Online
{
	using System.Collections.Generic;
	
	public partial class Product
	{
	   /// <summary>
	   /// Each collection starts as an empty HashSet, so items can be added to a new Product
	   /// without null checks.
	   /// </summary>
	   public Product()
	   {
	       this.ProductDetails = new HashSet<ProductDetail>();
	       this.Stocks = new HashSet<Stock>();
	       this.transfors = new HashSet<transfor>();
	       this.OrderLists = new HashSet<OrderList>();
	   }
	
	   public int Id { get; set; }
	   public int uvwId { get; set; }
	   public string ProductNameUr { get; set; }
	   public string Desc1 { get; set; }
	   public string Desc2 { get; set; }
	   public string Company { get; set; }
	   public string ProductNameEng { get; set; }
	
	   public virtual uvw uvw { get; set; }
	   public virtual ICollection<ProductDetail> ProductDetails { get; set; }
	   public virtual ICollection<Stock> Stocks { get; set; }
	   public virtual ICollection<transfor> transfors { get; set; }
	   public virtual ICollection<OrderList> OrderLists { get; set; }
	}
}
