/*
 * Project entity with a name and the uvw rows, stocks and transfor rows that reference it; the
 * constructor starts each collection empty.
 */
namespace Online
{
	using System.Collections.Generic;
	
	public partial class Project
	{
	   public Project()
	   {
	       this.uvws = new HashSet<uvw>();
	       this.Stocks = new HashSet<Stock>();
	       this.transfors = new HashSet<transfor>();
	   }
	
	   public int Id { get; set; }
	   public string Name { get; set; }
	
	   public virtual ICollection<uvw> uvws { get; set; }
	   public virtual ICollection<Stock> Stocks { get; set; }
	   public virtual ICollection<transfor> transfors { get; set; }
	}
}
