/*
 * Walks the child nodes of one XML node by index, acting as its own enumerator, so every
 * GetEnumerator call shares one position.
 */
namespace DravoTec.WinForms
{
	internal sealed class XmlChildEnumerator : System.Collections.IEnumerator, System.Collections.IEnumerable
	{
		private System.Xml.XmlNodeList nodes;

		private int position;

		public XmlChildEnumerator (System.Xml.XmlNode node)
		{
			this.position = -1;
			this.nodes = node.ChildNodes;
		}

		object System.Collections.IEnumerator.Current
		{
			get
			{
				return this.nodes[this.position];
			}
		}

		bool System.Collections.IEnumerator.MoveNext ()
		{
			this.position++;
			return this.position < this.nodes.Count;
		}

		void System.Collections.IEnumerator.Reset ()
		{
			this.position = -1;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator ()
		{
			// Returns this same object without resetting, so a second loop over it continues from
			// where the first stopped.
			return this;
		}
	}
}
