/*
 * Holds chart values as three parallel grids, Y, X and YFrom, indexed by series (columns) and
 * point (rows), and tracks state in a set of flags. The Series and Points setters only record a
 * size change. The resize is applied later by ResizeIfNeeded, either when an array reports a write
 * through AdjustSize or when CommitChanges runs. When no real data has been supplied,
 * RandomIfNeeded fills the grids through a data provider. Compact builds a clone whose points
 * aggregate runs of source points and installs it as the ambient's data, while roData links the
 * clone back to its source. Repaint requests from RequestRepaint are dropped while the
 * SuspendUpdate counter is nonzero.
 */
using System;using System.Collections.Generic;using System.Diagnostics;using System.IO;using System.Drawing;using System.Security;
using System.ComponentModel;using System.Globalization;using System.Runtime.InteropServices;using System.Text;using System.Xml;using DravoTec.WinForms.Internal;using DravoTec.WinForms.DataProviders;
namespace DravoTec.WinForms{public sealed class DataValues:IPersistable,IDataEx{
internal const int MinSeriesCount=3;
internal const int MinPointCount=10;
/// <summary>
/// Sentinel for a missing point, compared by exact equality in IsHiddenValue and treated as zero in
/// totals.
/// </summary>
public const double Hidden=1e+108;
private IDataAmbient roObject;
private DataFlags roFlags;
/// <summary>
/// _rows and _cols are the logical sizes, and the allocated counts may exceed them so that rows can
/// grow in blocks.
/// </summary>
private int _rows;
private int _cols;
private int _rowsAllocated;
private int _colsAllocated;
private int roBlockSize;
private RandomFlags roRandom;
private string roDataFile;
private IDataArrayEx roSeriesY;
private IDataArrayEx roSeriesFrom;
private IDataArrayEx roSeriesX;
private RealTimeSettings roRealTime;
/// <summary>
/// Compaction step, where nonzero means the data is compacted, and roTouched marks that
/// CommitChanges must recompact.
/// </summary>
private double roAxisYCutOff;
private bool roTouched;
/// <summary>
/// On a compacted clone this is the source instance, and on the source it stays null, which is how
/// Compact tells the two apart.
/// </summary>
private DataValues roData;
private DataValues Compaction;
/// <summary>
/// Nesting depth of SuspendUpdate and ResumeUpdate calls.
/// </summary>
private int roTransaction;
internal DataValues(IDataAmbient ambient){roObject=ambient;roBlockSize=128;roSeriesY=new DataArray(this,false);roSeriesX=new DataArray(this,true);roSeriesFrom=new DataArray(this,false);roRealTime=new RealTimeSettings(this);roFlags=DataFlags.None;}
/// <summary>
/// One routine both writes and reads, so the key order and the defaults must match in both
/// directions, and the allocated counts default to the logical sizes. When loading data that has no
/// real values, Initialized is cleared so random data is generated again later.
/// </summary>
void IPersistable.Serialize(bool storing,IPersistBase persist){
roFlags=(DataFlags)persist.Serialize("Flags",(Enum)roFlags,(Enum)DataFlags.None);
persist.Serialize("Point",ref _rows,0);
persist.Serialize("Series",ref _cols,0);
persist.Serialize("PointAllocated",ref _rowsAllocated,_rows);
persist.Serialize("SeriesAllocated",ref _colsAllocated,_cols);
if(HasRealData){
roSeriesY=(IDataArrayEx)persist.Serialize("Y",roSeriesY,(string)null,ObjFlags.None);
roSeriesX=(IDataArrayEx)persist.Serialize("X",roSeriesX,(string)null,ObjFlags.None);
roSeriesFrom=(IDataArrayEx)persist.Serialize("YFrom",roSeriesFrom,(string)null,ObjFlags.None);
}else if(!storing){roFlags&=~DataFlags.Initialized;}
roRealTime=(RealTimeSettings)persist.Serialize("RealTime",roRealTime,"RealTimeSettings",ObjFlags.None);
persist.Serialize("CompactedBy",ref roAxisYCutOff,0.0);
if(!storing){
// Arrays read from the persisted data are bound back to this instance before use.
roSeriesY.Data=this;roSeriesX.Data=this;roSeriesFrom.Data=this;
if(roRealTime!=null){roRealTime.Initialize(this);}
// A persisted nonzero step marks the data for recompaction on the next CommitChanges.
if(roAxisYCutOff!=0.0){roTouched=true;}
roFlags&=~DataFlags.RandomPending;
}}
/// <summary>
/// The clone shares the ambient but starts with empty arrays, counts as initialized real data, and
/// keeps only the flag bits in CloneMask.
/// </summary>
internal DataValues Clone(){return new DataValues(roObject){roFlags=DataFlags.Initialized|DataFlags.HasRealData|roFlags&DataFlags.CloneMask};}
internal void RequestRepaint(RepaintFlags flags){if(roTransaction==0){((IAmbient)roObject).Repaint(flags);}}
internal IDataAmbient Ambient{get{return roObject;}}
/// <summary>
/// In design mode, a new file drops the Initialized and HasRealData flags so that the next
/// RandomIfNeeded reloads from it.
/// </summary>
internal string RandomDataFile{get{return roDataFile;}set{roDataFile=value;if(Ambient.DesignMode){roFlags&=~(DataFlags.Initialized|DataFlags.HasRealData);RequestRepaint(RepaintFlags.Labels|RepaintFlags.Layout|RepaintFlags.Data);}}}
internal bool HasRealData{get{return(roFlags&DataFlags.HasRealData)!=0;}}
internal void Randomize(RandomFlags flags){SetSizeAndRandomize(0,0,flags);}
/// <summary>
/// Does nothing once real data exists. The Series and Points setters set HasRealData, so it is
/// cleared again after them, and the flags accumulate in roRandom until RandomIfNeeded consumes
/// them.
/// </summary>
internal void SetSizeAndRandomize(int series,int points,RandomFlags flags){
if((roFlags&DataFlags.HasRealData)!=0){return;}
roFlags|=DataFlags.RandomPending;
if(series>0){Series=series;}
if(points>0){Points=points;}
roFlags&=~DataFlags.HasRealData;
roRandom|=flags;
RequestRepaint(RepaintFlags.Labels|RepaintFlags.Layout|RepaintFlags.Data);
}
internal static bool IsHiddenValue(double value){return value==Hidden;}
internal static double ZeroIfHidden(double value){if(!IsHiddenValue(value)){return value;}return 0d;}
internal RealTimeSettings RealTime{get{return roRealTime;}}
/// <summary>
/// Writes tab-separated text: an optional header of series labels, then one line per point. With X
/// included and series A and B, the header is "\tA\t\tB" so each label sits over its Y column in
/// rows "x0\ty0\tx1\ty1". Hidden values become empty cells. The writer is flushed but not disposed.
/// </summary>
internal void WriteText(Stream stream,Encoding encoding,bool includeX){
TextWriter writer=new StreamWriter(stream,encoding);
ILabelCollection seriesLabels=roObject.GetSeriesAttributes(this);
ILabelCollection pointLabels=roObject.GetValuesLegend(this,false);
bool bSeriesLabels=seriesLabels!=null&&seriesLabels.Count!=0;
bool bPointLabels=pointLabels!=null&&pointLabels.Count!=0;
bool bWriteX=includeX&&roSeriesX.HasData;
if(bSeriesLabels){
if(bPointLabels){writer.Write('\t');}
for(int i=0;i<_cols;i++){
if(bWriteX){writer.Write('\t');}
writer.Write(seriesLabels[i]);
if(i+1<_cols){writer.Write('\t');}
}
writer.WriteLine();
}
for(int i=0;i<_rows;i++){
if(bPointLabels){writer.Write(pointLabels[i]);writer.Write('\t');}
for(int j=0;j<_cols;j++){
AxisX roAxisX;AxisY roAxisY;
roObject.GetSeriesAxes(j,out roAxisX,out roAxisY);
double dValue;
if(bWriteX){
dValue=roSeriesX[j,i];
if(!IsHiddenValue(dValue)){writer.Write(roAxisX.GetActiveFormat().FormatNumber(dValue));}
writer.Write('\t');
}
dValue=roSeriesY[j,i];
if(!IsHiddenValue(dValue)){writer.Write(roAxisY.GetActiveFormat().FormatNumber(dValue));}
if(j+1<_cols){writer.Write('\t');}
}
writer.WriteLine();
}
writer.Flush();
}
/// <summary>
/// Only grows. Series are allocated exactly. With a block of 128, non-aggressive growth rounds up
/// past the request, so 130 points gives 256 and 128 gives 256. Aggressive growth uses 128 for
/// small sizes, otherwise the larger of double the allocation and the request.
/// </summary>
private void EnsureSize(int series,int points){
bool bReallocate=false;
if(series>_cols){_cols=_colsAllocated=series;roFlags|=DataFlags.SizeChanged;bReallocate=true;}
if(points>_rows){
if(points>_rowsAllocated){
if(!AggressiveAllocation){_rowsAllocated=(points/roBlockSize+1)*roBlockSize;}
else if(points<=roBlockSize){_rowsAllocated=roBlockSize;}
else{_rowsAllocated=Math.Max(_rowsAllocated*2,points);}
bReallocate=true;
}
_rows=points;roFlags|=DataFlags.SizeChanged;
}
if(bReallocate){ReallocateArrays();}
}
/// <summary>
/// Skipped when a real-time buffer exists. Otherwise it shrinks to the exact size once the slack
/// reaches a block, for example 256 allocated and 100 used gives 100.
/// </summary>
private void TrimExcess(){if(HasRealTimeBuffer){return;}if(_rowsAllocated-_rows>=roBlockSize){_rowsAllocated=_rows;_colsAllocated=_cols;ReallocateArrays();}}
/// <summary>
/// Resizes only the arrays that already hold data, passing InitializeHidden for the new cells, and
/// then resets the real-time buffer.
/// </summary>
private void ReallocateArrays(){
bool bInitializeHidden=InitializeHidden;
if(roSeriesY.HasData){roSeriesY.SetSize(_colsAllocated,_rowsAllocated,bInitializeHidden);}
if(roSeriesX.HasData){roSeriesX.SetSize(_colsAllocated,_rowsAllocated,bInitializeHidden);}
if(roSeriesFrom.HasData){roSeriesFrom.SetSize(_colsAllocated,_rowsAllocated,bInitializeHidden);}
roRealTime.ResetBuffer();
}
private bool HasRealTimeBuffer{get{return roRealTime.BufferSize!=0;}}
private bool HasRealTimeLoop{get{return roRealTime.Mode==RealTimeMode.Loop;}}
private int GetBufferIndex(int point,bool loop){if(HasRealTimeBuffer){return roRealTime.ResolveIndex(point,loop);}return point;}
/// <summary>
/// A zero size falls back to the current size, or to 3 series and 10 points when empty.
/// Missing-file and access errors leave the data as it was, and HasRealData is cleared afterwards
/// so the generated values stay placeholder data.
/// </summary>
private void GenerateRandomData(int series,int points){
IDataProvider provider;
if(series<=0){series=_cols>0?_cols:MinSeriesCount;}
if(points<=0){points=_rows>0?_rows:MinPointCount;}
if(string.IsNullOrEmpty(roDataFile)){provider=new DataSourceProvider(roObject,series,points,roObject.GetCurrentDataSourceColumns());}
else{provider=new TextProvider(roDataFile);}
try{roObject.ReadFromDataProvider(provider);}
catch(DirectoryNotFoundException){}
catch(FileNotFoundException){}
catch(UnauthorizedAccessException){}
catch(SecurityException){}
roFlags&=~DataFlags.HasRealData;
}
SeriesAttributesCollection IData.GetSeriesAttributes(){return roObject.GetSeriesAttributes(this);}
ILabelCollection IData.GetValuesLegend(bool force){return roObject.GetValuesLegend(this,force);}
int IData.GetPointIndex(int point){return GetBufferIndex(point,HasRealTimeLoop);}
int IData.GetPointIndexFromOffset(int offset){if(roRealTime.AddingValues||HasRealTimeBuffer){return roRealTime.MapIndex(offset);}return offset;}
/// <summary>
/// Returns the sum of absolute values at a point. For example, 3, -2 and a hidden value give
/// positive 3, negative -2 and a result of 5.
/// </summary>
double IData.GetPointTotal(int point,out double positive,out double negative){
positive=negative=0d;
for(int i=0;i<_cols;i++){
double dValue=ZeroIfHidden(roSeriesY[i,point]);
if(dValue>0d){positive+=dValue;}else{negative+=dValue;}
}
return positive-negative;
}
/// <summary>
/// A series of -1 means all series. max is the largest positive sum of any series, min the most
/// negative sum, and the result is the largest absolute sum. Because all three start at zero, max
/// is at least 0 and min at most 0.
/// </summary>
double IData.GetSeriesTotal(int series,out double max,out double min){
int iFirst,iLast;
if(series!=-1){iFirst=iLast=series;}else{iFirst=0;iLast=_cols-1;}
double dTotal=0d;
min=max=0d;
for(int i=iFirst;i<=iLast;i++){
double dPositive=0d,dNegative=0d;
for(int j=0;j<_rows;j++){
double dValue=ZeroIfHidden(roSeriesY[i,j]);
if(dValue>0d){dPositive+=dValue;}else{dNegative+=dValue;}
}
max=Math.Max(max,dPositive);
min=Math.Min(min,dNegative);
dTotal=Math.Max(dTotal,dPositive-dNegative);
}
return dTotal;
}
/// <summary>
/// A point counts as hidden when its Y value, or its X value when X data exists, is the sentinel.
/// </summary>
bool IData.IsHidden(int series,int point){if(IsHiddenValue(roSeriesY[series,point])){return true;}if(!roSeriesX.HasData){return false;}return IsHiddenValue(roSeriesX[series,point]);}
void IData.SuspendUpdate(){roTransaction++;}
void IData.ResumeUpdate(){roTransaction--;}
/// <summary>
/// Called when an array is written. It marks real data, cancels pending random generation and the
/// cleared state, and then sizes the arrays.
/// </summary>
void IDataEx.AdjustSize(IDataArrayEx array,int series,int point){roFlags|=DataFlags.Initialized|DataFlags.HasRealData|DataFlags.Changed;roFlags&=~(DataFlags.RandomPending|DataFlags.Cleared);ResizeIfNeeded(array,series,point);}
/// <summary>
/// First applies pending Series and Points changes by setting the allocation to the exact size, or
/// to the real-time buffer size, and reallocating every array. It then grows the size when the
/// index lies beyond it. EnsureSize reallocates by itself, so the flag is cleared afterwards. For
/// example, writing Y[2,15] into 3 by 10 calls EnsureSize(3,16), which allocates 128 rows.
/// </summary>
private void ResizeIfNeeded(IDataArrayEx array,int series,int point){
bool bReallocate=false;
bool bRepaint=false;
if((roFlags&(DataFlags.SeriesChanged|DataFlags.PointsChanged))!=0){
if(HasRealTimeBuffer){_rowsAllocated=roRealTime.BufferSize;}else{_rowsAllocated=_rows;}
_colsAllocated=_cols;
roFlags|=DataFlags.SizeChanged;
roFlags&=~(DataFlags.SeriesChanged|DataFlags.PointsChanged);
bReallocate=true;
bRepaint=true;
}
if(!HasRealTimeBuffer&&(series>=_cols||point>=_rows)){
EnsureSize(series+1,point+1);
bReallocate=false;
bRepaint=true;
}
// The written array is always sized, because ReallocateArrays skips arrays that hold no data yet.
array.SetSize(_colsAllocated,_rowsAllocated,InitializeHidden);
if(bReallocate){ReallocateArrays();}
if(bRepaint){RequestRepaint(RepaintFlags.Scale|RepaintFlags.DataSize|RepaintFlags.Data);}
if(roAxisYCutOff!=0d){roTouched=true;}
}
/// <summary>
/// Skipped inside an update transaction. It picks the X or Y axis of the series, and when the
/// ambient reports that the scale must be refit, it sets Refit for CommitChanges to act on.
/// </summary>
void IDataEx.FitNewValue(int series,int point,bool isX,double value){if(roTransaction!=0){return;}AxisX roAxisX;AxisY roAxisY;roObject.GetSeriesAxes(series,out roAxisX,out roAxisY);var roAttr=isX?(Axis)roAxisX:roAxisY;if(roObject.FitNewValue(roAttr,series,point,value)){roFlags|=DataFlags.Refit;RequestRepaint(RepaintFlags.Scale|RepaintFlags.DataSize|RepaintFlags.Data);return;}RequestRepaint(RepaintFlags.Scale|RepaintFlags.Data);}
int IData.RealTimeDataOffset{get{return roRealTime.DataOffset;}}int IData.RealTimeLabelOffset{get{return roRealTime.LabelOffset;}}int IData.RealTimeHeadPosition{get{return roRealTime.BufferHead;}}
/// <summary>
/// Returns early when the data is initialized or cleared and either has real data or has no pending
/// request. Otherwise it resets roRandom and generates data at the current size.
/// </summary>
void IDataEx.RandomIfNeeded(RandomFlags flags){
if((roFlags&(DataFlags.Initialized|DataFlags.Cleared))!=0){
if((roFlags&DataFlags.HasRealData)!=0||(roFlags&DataFlags.RandomPending)==0){return;}
}
flags|=roRandom;roFlags&=~DataFlags.RandomPending;roFlags|=DataFlags.Initialized;roRandom=RandomFlags.None;GenerateRandomData(_cols,_rows);}
/// <summary>
/// Reordering and shifting apply alike to all three arrays. The Series and Points setters only
/// record a change and set HasRealData even when the value is unchanged, and the arrays are resized
/// in ResizeIfNeeded. CommitChanges returns false when nothing changed.
/// </summary>
void IDataEx.ReorderSeries(int[] order){roSeriesY.ReorderSeries(order);roSeriesX.ReorderSeries(order);roSeriesFrom.ReorderSeries(order);}void IDataEx.ShiftData(int count){roSeriesY.ShiftData(count);roSeriesX.ShiftData(count);roSeriesFrom.ShiftData(count);}IDataEx IDataEx.CompactedData{get{return Compaction;}}[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(false)]public int Series{get{return _cols;}set{if(_cols!=value){_cols=value;roFlags|=DataFlags.SeriesChanged|DataFlags.Changed;RequestRepaint(RepaintFlags.DataSize|RepaintFlags.Data);}roFlags|=DataFlags.HasRealData;}}[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(false)]public int Points{get{return _rows;}set{if(_rows!=value){_rows=value;roFlags|=DataFlags.PointsChanged|DataFlags.Changed;RequestRepaint(RepaintFlags.DataSize|RepaintFlags.Data);}roFlags|=DataFlags.HasRealData;}}[Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public IDataArray Y{get{return roSeriesY;}}[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(false)]public IDataArray X{get{return roSeriesX;}}[Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public IDataArray YFrom{get{return roSeriesFrom;}}[Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public double this[int series,int point]{get{return roSeriesY[series,point];}set{roSeriesY[series,point]=value;}}[Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public LabelCollection Labels{get{return(LabelCollection)roObject.GetValuesLegend(this,false);}}[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(false)]public bool InitializeHidden{get{return(roFlags&DataFlags.InitializeHidden)!=0;}set{if(value){roFlags|=DataFlags.InitializeHidden;}else{roFlags&=~DataFlags.InitializeHidden;}}}[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(false)]public bool InterpolateHidden{get{return(roFlags&DataFlags.InterpolateHidden)!=0;}set{if(value){roFlags|=DataFlags.InterpolateHidden;}else{roFlags&=~DataFlags.InterpolateHidden;}RequestRepaint(RepaintFlags.Data);}}[Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public bool AggressiveAllocation{get{return(roFlags&DataFlags.AggressiveAllocation)!=0;}set{if(value){roFlags|=DataFlags.AggressiveAllocation;}else{roFlags&=~DataFlags.AggressiveAllocation;}}}[Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public bool Compacted{get{return roAxisYCutOff!=0;}}[Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public double CompactedBy{get{return roAxisYCutOff;}set{roAxisYCutOff=value;roTouched=true;roFlags|=DataFlags.Changed;RequestRepaint(RepaintFlags.DataSize|RepaintFlags.Data);}}public bool CommitChanges(){
if((roFlags&DataFlags.Changed)==0)
return false;
// A pending change of the compaction step is handled only by recompacting.
if(roTouched)
{
Compact(roAxisYCutOff);
return true;
}
// Applies deferred size changes, passing the last existing index so that EnsureSize does not grow.
// ResizeIfNeeded leaves SizeChanged set for the check below.
if((roFlags&(DataFlags.SeriesChanged|DataFlags.PointsChanged))!=0)
ResizeIfNeeded(roSeriesY,_cols-1,_rows-1);
bool bSizeChanged = (roFlags & (DataFlags.SeriesChanged|DataFlags.PointsChanged|DataFlags.SizeChanged)) != 0;
bool bRefit = (roFlags&DataFlags.Refit)!=0;
roFlags &= ~(DataFlags.Changed|DataFlags.SizeChanged|DataFlags.Refit);
// Listeners are notified before spare rows are trimmed.
if(bSizeChanged)
{
roObject.DataSizeChanged(this);
TrimExcess();
}
// Refit is set by FitNewValue.
if(bRefit)
roObject.AdjustAxesScale();
roObject.DataChanged(this);
return true;
}public void Compact(double step){
// A step of zero restores the uncompacted data.
if(step==0){UndoCompact();return;}
((IDataEx)this).RandomIfNeeded(RandomFlags.None);
roAxisYCutOff=step;
roTouched=false;
// On the source instance, this builds a clone linked back to the source, compacts the clone
// through the other branch, and makes the clone the ambient's data.
if(roData==null)
{
roObject.UpdateScaleInfo(null,false,Rectangle.Empty);
Compaction=Clone();
Compaction.roData=this;
Compaction.Compact(step);
roObject.SetData(Compaction);
roObject.DataChanged(this);
return;
}
// On the clone, the range starts at the first source X value or at the axis minimum (MaxValue
// counts as 0) and spans one unit per source point.
int iOldPoints=roData.Points;
Axis roAxisX=roObject.GlobalAttributes.axisX;
double dLeft=roData.roSeriesX.HasData?roData.roSeriesX[0,0]:roAxisX.Min;
if(dLeft==double.MaxValue)
dLeft=0d;
double dRight=dLeft+iOldPoints;
bool bShared=false;
double dRemainder=0d;
AxisScaleData roScale=roAxisX.CreateScaleData(Ambient.ScaleInfo,roData);
double dNewStep=roScale.GetLabelPosition(dLeft,dLeft,step,ref bShared);
int iNewPoints=0;
double dPointStart=dLeft;
int iCount=0;
// The first pass walks the label steps only to count the compacted points, so that Points can be
// set before filling.
while(iCount<iOldPoints-1)
{
if(dNewStep>0d)
{
iCount+=(int)dNewStep;
dPointStart+=dNewStep;
iNewPoints++;
}
dNewStep=roScale.GetLabelValue(dPointStart,dRight,out bShared,out bShared,ref dRemainder);
}
// The second pass replays the same step sequence from the same start to fill the values.
dPointStart=dLeft;
int iDataPoint=0;
int iPoint=0;
dNewStep=roScale.GetLabelPosition(dLeft,dLeft,step,ref bShared);
Series=roData.Series;
Points=iNewPoints;
bool bUpdateDataType=roData.roSeriesX.HasData;
// With X data, the axis pixel offset is set to the step and later reset by UndoCompact.
if(bUpdateDataType)
roAxisX.SetPixelOffset(step);
CompactFormulaHandler roCompactionX=roData.roSeriesX.CompactFormula;
CompactFormulaHandler roCompactionY=roData.roSeriesY.CompactFormula;
while(iPoint<iNewPoints)
{
if(dNewStep>0d)
{
int iStart=iDataPoint;
dPointStart+=dNewStep;
for(int iSeries=0;iSeries<_cols;iSeries++)
{
iDataPoint=iStart;
int iStep=(int)dNewStep;
int iFrom=iDataPoint;
// Each source range is aggregated by the array's CompactFormula. Without X data, step 5 yields the
// points 0..4 and 5..9. With X data the ranges share no start point, giving 0..5 and 6..10. Every
// range is clamped to the last source point.
if(bUpdateDataType&&iFrom>0)
iFrom++;
int iTo=iDataPoint+iStep;
if(!bUpdateDataType)
iTo--;
iTo=Math.Min(iTo,iOldPoints-1);
roSeriesY[iSeries,iPoint]=roCompactionY(roData.Y,iSeries,iFrom,iTo);
// X is written for series 0 only when the X array is shared.
if(bUpdateDataType&&(iSeries==0||!roSeriesX.Shared))
roSeriesX[iSeries,iPoint]=roCompactionX(roData.X,iSeries,iFrom,iTo);
iDataPoint+=iStep;
}
iPoint++;
}
dNewStep=roScale.GetLabelValue(dPointStart,dRight,out bShared,out bShared,ref dRemainder);
}
RequestRepaint(RepaintFlags.Labels|RepaintFlags.AxisX|RepaintFlags.Layout|RepaintFlags.Data);
}public void UndoCompact(){roObject.SetData(this);roTouched=false;roAxisYCutOff=0;roObject.GlobalAttributes.axisX.SetPixelOffset(0);roObject.DataChanged(this);RequestRepaint(RepaintFlags.Labels|RepaintFlags.AxisX|RepaintFlags.Layout|RepaintFlags.Data);}
/// <summary>
/// Accumulated galleries take the Y range from GetSeriesTotal. 100% stacking uses 0 to 100, or 0 to
/// 1 for percentage labels, mirrored below zero when the minimum is negative. Otherwise visible
/// values expand their own axes, with stacked series using separate running sums above and below
/// zero, so that 3, -2 and 4 expand by 3, -2 and 7.
/// </summary>
public void RecalculateScale(){if(!roSeriesY.HasData){return;}var roGlobal=roObject.GlobalAttributes;if((roObject.ScaleInfo.m_dwTypeProp&GalleryProp.AcumScale)!=0){Axis roAxis=roGlobal.axisY;if(roAxis.AutoScale){double axisMax,axisMin;((IData)this).GetSeriesTotal(-1,out axisMax,out axisMin);roAxis.Min=axisMin;roAxis.Max=axisMax;roAxis.AutoScale=true;}return;}Stacked roStacked=(roGlobal.typeProp&GalleryProp.Stacked)!=0?(Stacked)(int)roGlobal.stacked:Stacked.No;if(roStacked==Stacked.Stacked100){Axis roAxis=roGlobal.axisY;if(roAxis.AutoScale){double dAbsMax=roAxis.LabelsFormat.Format==AxisFormat.Percentage?1:100;roAxis.Min=roAxis.Min<0?-dAbsMax:0;roAxis.Max=dAbsMax;roAxis.AutoScale=true;}return;}roObject.ResetAxesScale();for(int i=0;i<_rows;++i){double dSum=0,dAboveZero=0;for(int j=0;j<_cols;++j){if(!roObject.IsSeriesVisible(j)){continue;}AxisX roAxisX;AxisY roAxisY;roObject.GetSeriesAxes(j,out roAxisX,out roAxisY);double dValue=roSeriesY[j,i];if(roAxisY.AutoScale&&!IsHiddenValue(dValue)){if(roObject.IsSeriesStacked(j)){if(dValue>=0){dAboveZero+=dValue;roAxisY.ExpandRange(dAboveZero);}else{dSum+=dValue;roAxisY.ExpandRange(dSum);}}else{if(dValue>=0){dAboveZero=dValue;}else{dSum=dValue;}roAxisY.ExpandRange(dValue);if(roSeriesFrom.HasData){roAxisY.ExpandRange(roSeriesFrom[j,i]);}}}if(roSeriesX.HasData){roAxisX.ExpandRange(roSeriesX[j,i]);}}}roObject.AdjustAxesScale();}
/// <summary>
/// Repaints directly, even inside a transaction. The Cleared flag stops RandomIfNeeded from
/// generating data until a random request is pending again.
/// </summary>
public void Clear(){roFlags|=DataFlags.Cleared;roSeriesY.Clear();roSeriesX.Clear();roSeriesFrom.Clear();roRealTime.ResetBuffer();_cols=_rows=0;roFlags&=~(DataFlags.Initialized|DataFlags.HasRealData);roObject.ResetAxesScale();((IAmbient)roObject).Repaint(RepaintFlags.Layout);}
/// <summary>
/// Only the upper bound is checked before the series is removed from the three arrays and from the
/// series attributes.
/// </summary>
public void RemoveSeries(int seriesIndex){if(seriesIndex>=_cols){throw new ArgumentOutOfRangeException();}_cols--;roSeriesY.RemoveSeries(seriesIndex);roSeriesX.RemoveSeries(seriesIndex);roSeriesFrom.RemoveSeries(seriesIndex);roObject.RemoveSeriesAttributes(seriesIndex);((IAmbient)roObject).Repaint(RepaintFlags.Labels|RepaintFlags.Layout|RepaintFlags.Data);}
}}
