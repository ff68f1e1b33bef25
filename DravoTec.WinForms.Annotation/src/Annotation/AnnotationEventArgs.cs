using System;
using System.ComponentModel;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// Data of the annotation events that concern one object.
	/// </summary>
	public class AnnotationEventArgs : EventArgs
	{
		private AnnotationObject annotationObject;

		public AnnotationEventArgs(AnnotationObject annotationObject)
		{
			this.annotationObject = annotationObject;
		}

		public AnnotationObject Object
		{
			get { return annotationObject; }
		}
	}

	/// <summary>
	/// Data of the InternalCommand and UserCommand events; a handler that sets Handled stops the
	/// standard handling.
	/// </summary>
	public class AnnotationCommandEventArgs : HandledEventArgs
	{
		private int commandId;

		public AnnotationCommandEventArgs(int commandId)
		{
			this.commandId = commandId;
		}

		public int CommandId
		{
			get { return commandId; }
		}
	}

	public delegate void AnnotationEventHandler(object sender, AnnotationEventArgs e);
	public delegate void AnnotationCommandEventHandler(object sender, AnnotationCommandEventArgs e);
}
