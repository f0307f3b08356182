/*
 * Declares data-only records for XML serialization, with no behaviour of their own. Each class
 * keeps private backing fields and exposes every one through a public get/set property that only
 * stores or returns the value. The XmlType attributes come from System.Xml.Serialization, whose
 * XmlSerializer writes each public read/write property as a child element named after the
 * property. Some records nest others: FJPassageWithDecorativeFacing holds an FJPassageSelf and an
 * FJDoorDecorativeFacing, FJDoor holds an FJDoorPanel, an FJDoorPassage and an
 * FJDoorDecorativeFacing, and FJRadiator holds an FJRadiatorValve. Leaf values sit in FJString,
 * FJInt, FJDouble, FJBool and FJVector members.
 */
using System.Xml.Serialization;
using Telvoro;

namespace Telvoro
{
    /// <summary>
    /// AnonymousType = true makes XmlSerializer describe this type inline, as an unnamed complex
    /// type inside the element that holds it, not as a named global schema type. Its first fifteen
    /// members, RoomElementTyp through InsertionPointProjectedOnPlaneV2, recur with the same names
    /// and types in FJWindowCasement, FJPassage and FJCustomRoomElement. The last member,
    /// IsForPatioOrBalconyDoor, appears only in this class.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FJWindowFrame
    {
        /// <summary>
        /// These backing fields are private, so XmlSerializer ignores them and reads and writes the
        /// data only through the public properties below.
        /// </summary>
        private FJInt roomElementTypField;
        private FJVector extrusionVectorField;
        private FJString layerNameField;
        private FJString friendlyNameField;
        private FJVector insertionPointField;
        private FJDouble rotationField;
        private FJString handleField;
        private FJString parentHandleField;
        private FJString penColorValueField;
        private FJDouble widthField;
        private FJDouble heightField;
        private FJDouble depthField;
        private FJVector maxExtensionField;
        private FJVector insertionPointProjectedOnPlaneField;
        private FJVector insertionPointProjectedOnPlaneV2Field;

#pragma warning disable 1591
        /// <summary>
        /// This is the only FJBool member in the file; every other flag-like or count-like value
        /// here uses FJInt or FJString.
        /// </summary>
        private FJBool isForPatioOrBalconyDoorField;
#pragma warning restore 1591

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create an instance while
        /// reading. This one leaves every field at the default of its type. The other classes in
        /// the file declare no constructor, so they get the same one implicitly.
        /// </summary>
        public FJWindowFrame()
        {
        }

        /// <summary>
        /// The XML element takes the property name exactly, spelling included, so this one is
        /// written as RoomElementTyp. Renaming any property changes its element name, and elements
        /// under the old name are then skipped on reading, leaving the property unset.
        /// </summary>
        public FJInt RoomElementTyp
        {
            get
            {
                return this.roomElementTypField;
            }
            // Setters store the given value without checks or conversion, and no other member
            // reacts to the change.
            set
            {
                this.roomElementTypField = value;
            }
        }

        /// <summary>
        /// ExtrusionVector, InsertionPoint and MaxExtension are all FJVector, while the rotation is
        /// a single FJDouble.
        /// </summary>
        public FJVector ExtrusionVector
        {
            get
            {
                return this.extrusionVectorField;
            }
            set
            {
                this.extrusionVectorField = value;
            }
        }

        public FJString LayerName
        {
            get
            {
                return this.layerNameField;
            }
            set
            {
                this.layerNameField = value;
            }
        }

        public FJString FriendlyName
        {
            get
            {
                return this.friendlyNameField;
            }
            set
            {
                this.friendlyNameField = value;
            }
        }

        public FJVector InsertionPoint
        {
            get
            {
                return this.insertionPointField;
            }
            set
            {
                this.insertionPointField = value;
            }
        }

        /// <summary>
        /// The value is stored exactly as given. The setter applies no unit conversion and no
        /// wrapping into a range, so a value of 450 stays 450.
        /// </summary>
        public FJDouble Rotation
        {
            get
            {
                return this.rotationField;
            }
            set
            {
                this.rotationField = value;
            }
        }

        /// <summary>
        /// Handle and ParentHandle are both FJString. The class holds only the parent's handle
        /// text, not a reference to the parent object, and checks neither value.
        /// </summary>
        public FJString Handle
        {
            get
            {
                return this.handleField;
            }
            set
            {
                this.handleField = value;
            }
        }

        public FJString ParentHandle
        {
            get
            {
                return this.parentHandleField;
            }
            set
            {
                this.parentHandleField = value;
            }
        }

        /// <summary>
        /// The colour is kept in an FJString wrapper and is not parsed or validated in this class.
        /// </summary>
        public FJString PenColorValue
        {
            get
            {
                return this.penColorValueField;
            }
            set
            {
                this.penColorValueField = value;
            }
        }

        public FJDouble Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        public FJDouble Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        public FJDouble Depth
        {
            get
            {
                return this.depthField;
            }
            set
            {
                this.depthField = value;
            }
        }

        /// <summary>
        /// MaxExtension is stored independently of Width, Height and Depth. Nothing here computes
        /// one from the others, so whoever fills the object keeps them consistent.
        /// </summary>
        public FJVector MaxExtension
        {
            get
            {
                return this.maxExtensionField;
            }
            set
            {
                this.maxExtensionField = value;
            }
        }

        /// <summary>
        /// The insertion point, its projection and the V2 projection are three separate FJVector
        /// members. None is derived from another in this class, so each must be set on its own.
        /// </summary>
        public FJVector InsertionPointProjectedOnPlane
        {
            get
            {
                return this.insertionPointProjectedOnPlaneField;
            }
            set
            {
                this.insertionPointProjectedOnPlaneField = value;
            }
        }

        public FJVector InsertionPointProjectedOnPlaneV2
        {
            get
            {
                return this.insertionPointProjectedOnPlaneV2Field;
            }
            set
            {
                this.insertionPointProjectedOnPlaneV2Field = value;
            }
        }

        /// <summary>
        /// XmlSerializer writes elements in the order the properties are declared. Moving a
        /// property therefore moves its element in the output, as this one, declared last, closes
        /// each window-frame element.
        /// </summary>
        public FJBool IsForPatioOrBalconyDoor
        {
            get
            {
                return this.isForPatioOrBalconyDoorField;
            }
            set
            {
                this.isForPatioOrBalconyDoorField = value;
            }
        }
    }
    
    /// <summary>
    /// Matches FJWindowFrame member for member up to InsertionPointProjectedOnPlaneV2. In place of
    /// the FJBool IsForPatioOrBalconyDoor it ends with WindowHandleSide, an FJString, so the shared
    /// fifteen members can be copied between the two types directly.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJWindowCasement {
        
        private FJInt roomElementTypField;
        
        private FJVector extrusionVectorField;
        
        private FJString layerNameField;
        
        private FJString friendlyNameField;
        
        private FJVector insertionPointField;
        
        private FJDouble rotationField;
        
        private FJString handleField;
        
        private FJString parentHandleField;
        
        private FJString penColorValueField;
        
        private FJDouble widthField;
        
        private FJDouble heightField;
        
        private FJDouble depthField;
        
        private FJVector maxExtensionField;
        
        private FJVector insertionPointProjectedOnPlaneField;
        
        private FJVector insertionPointProjectedOnPlaneV2Field;

#pragma warning disable 1591
        /// <summary>
        /// FJDoor has a member of the same FJString type named DoorHandleSide. The element names
        /// differ, so a casement element and a door element are not read interchangeably.
        /// </summary>
        private FJString windowHandleSideField;
#pragma warning restore 1591
        
        /// <summary>
        /// Every accessor pair in this class, as in every class in the file, only reads or writes
        /// its own field. None raises a change notification or touches another member.
        /// </summary>
        public FJInt RoomElementTyp {
            get {
                return this.roomElementTypField;
            }
            set {
                this.roomElementTypField = value;
            }
        }
        
        public FJVector ExtrusionVector {
            get {
                return this.extrusionVectorField;
            }
            set {
                this.extrusionVectorField = value;
            }
        }
        public FJString LayerName {
            get {
                return this.layerNameField;
            }
            set {
                this.layerNameField = value;
            }
        }
        
        public FJString FriendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }
        
        public FJVector InsertionPoint {
            get {
                return this.insertionPointField;
            }
            set {
                this.insertionPointField = value;
            }
        }
        
        public FJDouble Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        public FJString Handle {
            get {
                return this.handleField;
            }
            set {
                this.handleField = value;
            }
        }
        
        public FJString ParentHandle {
            get {
                return this.parentHandleField;
            }
            set {
                this.parentHandleField = value;
            }
        }
        
        public FJString PenColorValue {
            get {
                return this.penColorValueField;
            }
            set {
                this.penColorValueField = value;
            }
        }
        
        /// <summary>
        /// Width, Height and Depth are three independent FJDouble members. Nothing keeps them
        /// positive or relates them to MaxExtension.
        /// </summary>
        public FJDouble Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public FJDouble Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public FJDouble Depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
        
        public FJVector MaxExtension {
            get {
                return this.maxExtensionField;
            }
            set {
                this.maxExtensionField = value;
            }
        }
        
        public FJVector InsertionPointProjectedOnPlane {
            get {
                return this.insertionPointProjectedOnPlaneField;
            }
            set {
                this.insertionPointProjectedOnPlaneField = value;
            }
        }
        
        public FJVector InsertionPointProjectedOnPlaneV2 {
            get {
                return this.insertionPointProjectedOnPlaneV2Field;
            }
            set {
                this.insertionPointProjectedOnPlaneV2Field = value;
            }
        }
        
        /// <summary>
        /// Declared last, so WindowHandleSide is the final child element of a casement.
        /// </summary>
        public FJString WindowHandleSide {
            get {
                return this.windowHandleSideField;
            }
            set {
                this.windowHandleSideField = value;
            }
        }
    }
    
    /// <summary>
    /// Holds exactly the fifteen members shared with FJWindowFrame and nothing more.
    /// FJPassageWithDecorativeFacing is close to it, but it drops the direct Width, Height and
    /// Depth and nests a PassageSelf that carries its own.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJPassage {
        
        private FJInt roomElementTypField;
        
        private FJVector extrusionVectorField;
        
        private FJString layerNameField;
        
        private FJString friendlyNameField;
        
        private FJVector insertionPointField;
        
        private FJDouble rotationField;
        
        private FJString handleField;
        
        private FJString parentHandleField;
        
        private FJString penColorValueField;
        
        private FJDouble widthField;
        
        private FJDouble heightField;
        
        private FJDouble depthField;
        
        private FJVector maxExtensionField;
        
        private FJVector insertionPointProjectedOnPlaneField;
        
        private FJVector insertionPointProjectedOnPlaneV2Field;
        
        /// <summary>
        /// The accessors match those of FJWindowFrame member for member, so the same element names
        /// appear in both kinds of document.
        /// </summary>
        public FJInt RoomElementTyp {
            get {
                return this.roomElementTypField;
            }
            set {
                this.roomElementTypField = value;
            }
        }
        
        public FJVector ExtrusionVector {
            get {
                return this.extrusionVectorField;
            }
            set {
                this.extrusionVectorField = value;
            }
        }
        public FJString LayerName {
            get {
                return this.layerNameField;
            }
            set {
                this.layerNameField = value;
            }
        }
        
        public FJString FriendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }
        
        public FJVector InsertionPoint {
            get {
                return this.insertionPointField;
            }
            set {
                this.insertionPointField = value;
            }
        }
        
        public FJDouble Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        public FJString Handle {
            get {
                return this.handleField;
            }
            set {
                this.handleField = value;
            }
        }
        
        public FJString ParentHandle {
            get {
                return this.parentHandleField;
            }
            set {
                this.parentHandleField = value;
            }
        }
        
        public FJString PenColorValue {
            get {
                return this.penColorValueField;
            }
            set {
                this.penColorValueField = value;
            }
        }
        
        public FJDouble Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public FJDouble Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public FJDouble Depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
        
        /// <summary>
        /// MaxExtension sits after the three sizes here, matching FJWindowFrame's order, so both
        /// classes produce the shared elements in the same sequence.
        /// </summary>
        public FJVector MaxExtension {
            get {
                return this.maxExtensionField;
            }
            set {
                this.maxExtensionField = value;
            }
        }
        
        public FJVector InsertionPointProjectedOnPlane {
            get {
                return this.insertionPointProjectedOnPlaneField;
            }
            set {
                this.insertionPointProjectedOnPlaneField = value;
            }
        }
        
        public FJVector InsertionPointProjectedOnPlaneV2 {
            get {
                return this.insertionPointProjectedOnPlaneV2Field;
            }
            set {
                this.insertionPointProjectedOnPlaneV2Field = value;
            }
        }
    }
    
    /// <summary>
    /// A composite record: its sizes live in the nested FJPassageSelf, and its facing is an
    /// FJDoorDecorativeFacing. FJDoor uses the same facing type, so one routine can handle facings
    /// from both. Either nested member may be left null, and XmlSerializer then writes no element
    /// for it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJPassageWithDecorativeFacing {
        
        private FJInt roomElementTypField;
        
        private FJVector extrusionVectorField;
        
        private FJString layerNameField;
        
        private FJString friendlyNameField;
        
        private FJVector insertionPointField;
        
        private FJDouble rotationField;
        
        private FJString handleField;
        
        private FJString parentHandleField;
        
        private FJString penColorValueField;

        /// <summary>
        /// These two fields sit between PenColorValue and MaxExtension. The matching properties,
        /// however, are declared last, and element order follows the properties, not the fields.
        /// </summary>
        private FJPassageSelf passageSelfField;

        private FJDoorDecorativeFacing decorativeFacingField;

        private FJVector maxExtensionField;

        private FJVector insertionPointProjectedOnPlaneField;

        private FJVector insertionPointProjectedOnPlaneV2Field;
        
        /// <summary>
        /// The first nine properties repeat the shared set, from RoomElementTyp through
        /// PenColorValue, in the same order as FJPassage.
        /// </summary>
        public FJInt RoomElementTyp {
            get {
                return this.roomElementTypField;
            }
            set {
                this.roomElementTypField = value;
            }
        }
        
        public FJVector ExtrusionVector {
            get {
                return this.extrusionVectorField;
            }
            set {
                this.extrusionVectorField = value;
            }
        }
        public FJString LayerName {
            get {
                return this.layerNameField;
            }
            set {
                this.layerNameField = value;
            }
        }
        
        public FJString FriendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }
        
        public FJVector InsertionPoint {
            get {
                return this.insertionPointField;
            }
            set {
                this.insertionPointField = value;
            }
        }
        
        public FJDouble Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        public FJString Handle {
            get {
                return this.handleField;
            }
            set {
                this.handleField = value;
            }
        }
        
        public FJString ParentHandle {
            get {
                return this.parentHandleField;
            }
            set {
                this.parentHandleField = value;
            }
        }
        
        public FJString PenColorValue {
            get {
                return this.penColorValueField;
            }
            set {
                this.penColorValueField = value;
            }
        }

        public FJVector MaxExtension {
            get {
                return this.maxExtensionField;
            }
            set {
                this.maxExtensionField = value;
            }
        }
        
        public FJVector InsertionPointProjectedOnPlane {
            get {
                return this.insertionPointProjectedOnPlaneField;
            }
            set {
                this.insertionPointProjectedOnPlaneField = value;
            }
        }
        
        public FJVector InsertionPointProjectedOnPlaneV2 {
            get {
                return this.insertionPointProjectedOnPlaneV2Field;
            }
            set {
                this.insertionPointProjectedOnPlaneV2Field = value;
            }
        }

        /// <summary>
        /// Nothing in the class creates a PassageSelf, so readers must check for null before
        /// reaching into its position or size members.
        /// </summary>
        public FJPassageSelf PassageSelf
        {
            get
            {
                return this.passageSelfField;
            }
            set
            {
                this.passageSelfField = value;
            }
        }

        /// <summary>
        /// Typed FJDoorDecorativeFacing, not a passage-specific facing type, so values can be moved
        /// to or from FJDoor.DecorativeFacing without conversion.
        /// </summary>
        public FJDoorDecorativeFacing DecorativeFacing
        {
            get
            {
                return this.decorativeFacingField;
            }
            set
            {
                this.decorativeFacingField = value;
            }
        }
    }
    
    /// <summary>
    /// Holds placement and size for FJPassageWithDecorativeFacing.PassageSelf. All three position
    /// members are FJString, whereas the same-named positions in FJDoorPanel, FJDoorPassage and
    /// FJRadiatorValve are FJVector, so a value cannot move between them without conversion. It has
    /// no PenColorValue and no V2 projection.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJPassageSelf
    {
        private FJString positionInBlockField;
        
        private FJString positionInWorldField;

        private FJString positionInWorldProjectedOnPlaneField;
        
        private FJDouble widthField;
        
        private FJDouble heightField;
        
        private FJDouble depthField;
        
        /// <summary>
        /// The block, world and projected positions are three separate values. None is computed
        /// from another, and their text is not parsed here.
        /// </summary>
        public FJString PositionInBlock {
            get {
                return this.positionInBlockField;
            }
            set {
                this.positionInBlockField = value;
            }
        }
        
        public FJString PositionInWorld {
            get {
                return this.positionInWorldField;
            }
            set {
                this.positionInWorldField = value;
            }
        }
        
        public FJString PositionInWorldProjectedOnPlane {
            get {
                return this.positionInWorldProjectedOnPlaneField;
            }
            set {
                this.positionInWorldProjectedOnPlaneField = value;
            }
        }
        
        /// <summary>
        /// These are the only size members in the FJPassageWithDecorativeFacing tree, since the
        /// owning object declares none of its own.
        /// </summary>
        public FJDouble Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public FJDouble Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public FJDouble Depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
    }
    
    /// <summary>
    /// Shares the fifteen members common to FJWindowFrame and adds three FJInt values: XMLEED1,
    /// XMLEED2 and XMLEED3. FJInstallationSymbol has members under those same names and types.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJCustomRoomElement {
        
        private FJInt roomElementTypField;
        
        private FJVector extrusionVectorField;
        
        private FJString layerNameField;
        
        private FJString friendlyNameField;
        
        private FJVector insertionPointField;
        
        private FJDouble rotationField;
        
        private FJString handleField;
        
        private FJString parentHandleField;
        
        private FJString penColorValueField;
        
        private FJDouble widthField;
        
        private FJDouble heightField;
        
        private FJDouble depthField;
        
        private FJVector maxExtensionField;
        
        private FJVector insertionPointProjectedOnPlaneField;
        
        private FJVector insertionPointProjectedOnPlaneV2Field;
        
        /// <summary>
        /// The field names start with a lower-case x, but the XML elements take the property names
        /// XMLEED1, XMLEED2 and XMLEED3.
        /// </summary>
        private FJInt xMLEED1Field;
        
        private FJInt xMLEED2Field;
        
        private FJInt xMLEED3Field;
        
        public FJInt RoomElementTyp {
            get {
                return this.roomElementTypField;
            }
            set {
                this.roomElementTypField = value;
            }
        }
        
        public FJVector ExtrusionVector {
            get {
                return this.extrusionVectorField;
            }
            set {
                this.extrusionVectorField = value;
            }
        }
        public FJString LayerName {
            get {
                return this.layerNameField;
            }
            set {
                this.layerNameField = value;
            }
        }
        
        public FJString FriendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }
        
        public FJVector InsertionPoint {
            get {
                return this.insertionPointField;
            }
            set {
                this.insertionPointField = value;
            }
        }
        
        public FJDouble Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        public FJString Handle {
            get {
                return this.handleField;
            }
            set {
                this.handleField = value;
            }
        }
        
        public FJString ParentHandle {
            get {
                return this.parentHandleField;
            }
            set {
                this.parentHandleField = value;
            }
        }
        
        public FJString PenColorValue {
            get {
                return this.penColorValueField;
            }
            set {
                this.penColorValueField = value;
            }
        }
        
        public FJDouble Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public FJDouble Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public FJDouble Depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
        
        public FJVector MaxExtension {
            get {
                return this.maxExtensionField;
            }
            set {
                this.maxExtensionField = value;
            }
        }
        
        public FJVector InsertionPointProjectedOnPlane {
            get {
                return this.insertionPointProjectedOnPlaneField;
            }
            set {
                this.insertionPointProjectedOnPlaneField = value;
            }
        }
        
        public FJVector InsertionPointProjectedOnPlaneV2 {
            get {
                return this.insertionPointProjectedOnPlaneV2Field;
            }
            set {
                this.insertionPointProjectedOnPlaneV2Field = value;
            }
        }
        
        /// <summary>
        /// No range, ordering or relation among the three XMLEED values is enforced; each is stored
        /// on its own.
        /// </summary>
        public FJInt XMLEED1 {
            get {
                return this.xMLEED1Field;
            }
            set {
                this.xMLEED1Field = value;
            }
        }
        
        public FJInt XMLEED2 {
            get {
                return this.xMLEED2Field;
            }
            set {
                this.xMLEED2Field = value;
            }
        }
        
        public FJInt XMLEED3 {
            get {
                return this.xMLEED3Field;
            }
            set {
                this.xMLEED3Field = value;
            }
        }
    }
    
    /// <summary>
    /// Has the shared members except PenColorValue, and adds Valve. The only colour in a radiator's
    /// tree is FJRadiatorValve.PenColorValue.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJRadiator {
        
        private FJInt roomElementTypField;
        
        private FJVector extrusionVectorField;
        
        private FJString layerNameField;
        
        private FJString friendlyNameField;
        
        private FJVector insertionPointField;
        
        private FJDouble rotationField;
        
        private FJString handleField;
        
        private FJString parentHandleField;
        
        private FJDouble widthField;
        
        private FJDouble heightField;
        
        private FJDouble depthField;
        
        private FJVector maxExtensionField;
        
        private FJVector insertionPointProjectedOnPlaneField;
        
        private FJVector insertionPointProjectedOnPlaneV2Field;

        /// <summary>
        /// The field and its Valve property are both declared last, so a valve's element follows
        /// InsertionPointProjectedOnPlaneV2 in the output.
        /// </summary>
        private FJRadiatorValve valveField;

        public FJInt RoomElementTyp {
            get {
                return this.roomElementTypField;
            }
            set {
                this.roomElementTypField = value;
            }
        }
        
        public FJVector ExtrusionVector {
            get {
                return this.extrusionVectorField;
            }
            set {
                this.extrusionVectorField = value;
            }
        }
        public FJString LayerName {
            get {
                return this.layerNameField;
            }
            set {
                this.layerNameField = value;
            }
        }
        
        public FJString FriendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }
        
        public FJVector InsertionPoint {
            get {
                return this.insertionPointField;
            }
            set {
                this.insertionPointField = value;
            }
        }
        
        public FJDouble Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        public FJString Handle {
            get {
                return this.handleField;
            }
            set {
                this.handleField = value;
            }
        }
        
        public FJString ParentHandle {
            get {
                return this.parentHandleField;
            }
            set {
                this.parentHandleField = value;
            }
        }
        
        public FJDouble Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public FJDouble Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public FJDouble Depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
        
        public FJVector MaxExtension {
            get {
                return this.maxExtensionField;
            }
            set {
                this.maxExtensionField = value;
            }
        }
        
        public FJVector InsertionPointProjectedOnPlane {
            get {
                return this.insertionPointProjectedOnPlaneField;
            }
            set {
                this.insertionPointProjectedOnPlaneField = value;
            }
        }
        
        public FJVector InsertionPointProjectedOnPlaneV2 {
            get {
                return this.insertionPointProjectedOnPlaneV2Field;
            }
            set {
                this.insertionPointProjectedOnPlaneV2Field = value;
            }
        }
        
        /// <summary>
        /// Nothing creates a valve automatically. A radiator read from XML without a Valve element
        /// keeps this member null.
        /// </summary>
        public FJRadiatorValve Valve {
            get {
                return this.valveField;
            }
            set {
                this.valveField = value;
            }
        }
    }
    
    /// <summary>
    /// The only nested record with both PositionInWorldProjectedOnPlane and
    /// PositionInWorldProjectedOnPlaneV2; FJDoorPanel and FJDoorPassage have only the first. Side
    /// is an FJString, and all four positions are FJVector.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJRadiatorValve
    {
        private FJString sideField;
        
        private FJVector positionInBlockField;
        
        private FJVector positionInWorldField;

        private FJVector positionInWorldProjectedOnPlaneField;

        private FJVector positionInWorldProjectedOnPlaneV2Field;
        
        private FJString penColorValueField;
        
        private FJDouble widthField;
        
        private FJDouble heightField;
        
        private FJDouble depthField;
        
        /// <summary>
        /// Side is free FJString text; no fixed set of values is checked here.
        /// </summary>
        public FJString Side {
            get {
                return this.sideField;
            }
            set {
                this.sideField = value;
            }
        }
        
        public FJVector PositionInBlock {
            get {
                return this.positionInBlockField;
            }
            set {
                this.positionInBlockField = value;
            }
        }
        
        public FJVector PositionInWorld {
            get {
                return this.positionInWorldField;
            }
            set {
                this.positionInWorldField = value;
            }
        }

        public FJVector PositionInWorldProjectedOnPlane {
            get {
                return this.positionInWorldProjectedOnPlaneField;
            }
            set {
                this.positionInWorldProjectedOnPlaneField = value;
            }
        }

        public FJVector PositionInWorldProjectedOnPlaneV2 {
            get {
                return this.positionInWorldProjectedOnPlaneV2Field;
            }
            set {
                this.positionInWorldProjectedOnPlaneV2Field = value;
            }
        }

        public FJString PenColorValue {
            get {
                return this.penColorValueField;
            }
            set {
                this.penColorValueField = value;
            }
        }
        
        public FJDouble Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public FJDouble Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public FJDouble Depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
    }

    /// <summary>
    /// Carries the shared identification and placement members, RoomElementTyp through
    /// ParentHandle, MaxExtension and both projections. It has no Width, Height, Depth or
    /// PenColorValue of its own. Those live in the nested DoorPanel, Passage and DecorativeFacing
    /// records, each with its own size members, and each except Passage with its own PenColorValue.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJDoor {
        
        private FJInt roomElementTypField;
        
        private FJVector extrusionVectorField;
        
        private FJString layerNameField;
        
        private FJString friendlyNameField;
        
        private FJVector insertionPointField;
        
        private FJDouble rotationField;
        
        private FJString handleField;
        
        private FJString parentHandleField;

        private FJVector maxExtensionField;

        private FJVector insertionPointProjectedOnPlaneField;

        private FJVector insertionPointProjectedOnPlaneV2Field;

        /// <summary>
        /// The handle side is the door's only direct FJString besides LayerName, FriendlyName,
        /// Handle and ParentHandle.
        /// </summary>
        private FJString doorHandleSideField;
        
        private FJDoorPanel doorPanelField;
        
        private FJDoorPassage passageField;

        private FJDoorDecorativeFacing decorativeFacingField;
        
        public FJInt RoomElementTyp {
            get {
                return this.roomElementTypField;
            }
            set {
                this.roomElementTypField = value;
            }
        }
        
        public FJVector ExtrusionVector {
            get {
                return this.extrusionVectorField;
            }
            set {
                this.extrusionVectorField = value;
            }
        }
        public FJString LayerName {
            get {
                return this.layerNameField;
            }
            set {
                this.layerNameField = value;
            }
        }
        
        public FJString FriendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }
        
        public FJVector InsertionPoint {
            get {
                return this.insertionPointField;
            }
            set {
                this.insertionPointField = value;
            }
        }
        
        public FJDouble Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        public FJString Handle {
            get {
                return this.handleField;
            }
            set {
                this.handleField = value;
            }
        }
        
        public FJString ParentHandle {
            get {
                return this.parentHandleField;
            }
            set {
                this.parentHandleField = value;
            }
        }

        public FJVector MaxExtension {
            get {
                return this.maxExtensionField;
            }
            set {
                this.maxExtensionField = value;
            }
        }

        public FJVector InsertionPointProjectedOnPlane {
            get {
                return this.insertionPointProjectedOnPlaneField;
            }
            set {
                this.insertionPointProjectedOnPlaneField = value;
            }
        }

        public FJVector InsertionPointProjectedOnPlaneV2 {
            get {
                return this.insertionPointProjectedOnPlaneV2Field;
            }
            set {
                this.insertionPointProjectedOnPlaneV2Field = value;
            }
        }

        public FJString DoorHandleSide {
            get {
                return this.doorHandleSideField;
            }
            set {
                this.doorHandleSideField = value;
            }
        }
        
        /// <summary>
        /// The three nested members are independent: setting DoorPanel fills neither Passage nor
        /// DecorativeFacing. Any of them stays null when read from a document that lacks its
        /// element.
        /// </summary>
        public FJDoorPanel DoorPanel {
            get {
                return this.doorPanelField;
            }
            set {
                this.doorPanelField = value;
            }
        }
        
        public FJDoorPassage Passage {
            get {
                return this.passageField;
            }
            set {
                this.passageField = value;
            }
        }
        
        public FJDoorDecorativeFacing DecorativeFacing {
            get {
                return this.decorativeFacingField;
            }
            set {
                this.decorativeFacingField = value;
            }
        }
    }
    
    /// <summary>
    /// Nested under FJDoor.DoorPanel. Its block, world and projected positions are all FJVector,
    /// and it has three FJDouble sizes plus a PenColorValue. It is the only nested door record that
    /// has all of Width, Height and Depth.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJDoorPanel
    {
        private FJVector positionInBlockField;
        
        private FJVector positionInWorldField;

        private FJVector positionInWorldProjectedOnPlaneField;
        
        private FJDouble widthField;
        
        private FJDouble heightField;
        
        private FJDouble depthField;
        
        private FJString penColorValueField;
        
        /// <summary>
        /// Block and world positions are stored separately, and neither is derived from the other
        /// in this class.
        /// </summary>
        public FJVector PositionInBlock {
            get {
                return this.positionInBlockField;
            }
            set {
                this.positionInBlockField = value;
            }
        }
        
        public FJVector PositionInWorld {
            get {
                return this.positionInWorldField;
            }
            set {
                this.positionInWorldField = value;
            }
        }

        public FJVector PositionInWorldProjectedOnPlane {
            get {
                return this.positionInWorldProjectedOnPlaneField;
            }
            set {
                this.positionInWorldProjectedOnPlaneField = value;
            }
        }

        public FJDouble Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public FJDouble Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public FJDouble Depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
        
        public FJString PenColorValue {
            get {
                return this.penColorValueField;
            }
            set {
                this.penColorValueField = value;
            }
        }
    }
    
    /// <summary>
    /// Nested under FJDoor.Passage. It has the same three FJVector positions as FJDoorPanel, but
    /// only Width and Height, with no Depth and no PenColorValue. FJPassage, FJPassageSelf and this
    /// class are separate types with no shared base, so none can stand in for another.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJDoorPassage
    {
        private FJVector positionInBlockField;
        
        private FJVector positionInWorldField;

        private FJVector positionInWorldProjectedOnPlaneField;

        private FJDouble widthField;
        
        private FJDouble heightField;
        
        public FJVector PositionInBlock {
            get {
                return this.positionInBlockField;
            }
            set {
                this.positionInBlockField = value;
            }
        }
        
        public FJVector PositionInWorld {
            get {
                return this.positionInWorldField;
            }
            set {
                this.positionInWorldField = value;
            }
        }

        public FJVector PositionInWorldProjectedOnPlane {
            get {
                return this.positionInWorldProjectedOnPlaneField;
            }
            set {
                this.positionInWorldProjectedOnPlaneField = value;
            }
        }

        public FJDouble Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public FJDouble Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
    }
    
    /// <summary>
    /// Used by both FJDoor.DecorativeFacing and FJPassageWithDecorativeFacing.DecorativeFacing. Its
    /// width is split into WidthLeft, WidthRight and WidthTop instead of a single Width, alongside
    /// one Depth and one PenColorValue. Nothing here checks or combines the three widths.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJDoorDecorativeFacing
    {
        private FJDouble widthLeftField;
        
        private FJDouble widthRightField;
        
        private FJDouble widthTopField;
        
        private FJDouble depthField;
        
        private FJString penColorValueField;
        
        public FJDouble WidthLeft {
            get {
                return this.widthLeftField;
            }
            set {
                this.widthLeftField = value;
            }
        }
        
        public FJDouble WidthRight {
            get {
                return this.widthRightField;
            }
            set {
                this.widthRightField = value;
            }
        }
        
        public FJDouble WidthTop {
            get {
                return this.widthTopField;
            }
            set {
                this.widthTopField = value;
            }
        }
        
        public FJDouble Depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
        
        /// <summary>
        /// This is the facing's own colour, kept apart from the PenColorValue of the object that
        /// holds the facing.
        /// </summary>
        public FJString PenColorValue {
            get {
                return this.penColorValueField;
            }
            set {
                this.penColorValueField = value;
            }
        }
    }
    
    /// <summary>
    /// Stands apart from the other top-level records. It has no RoomElementTyp, FriendlyName,
    /// Handle, ParentHandle, PenColorValue, MaxExtension, sizes or V2 projection. Instead it has
    /// Name, FileName and Category as FJString, plus the three XMLEED values and AutoDimHor and
    /// AutoDimVer as FJInt.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FJInstallationSymbol {
        
        private FJString nameField;
        
        private FJString fileNameField;
        
        private FJString categoryField;
        
        private FJVector extrusionVectorField;
        
        private FJString layerNameField;
        
        private FJVector insertionPointField;

        private FJVector insertionPointProjectedOnPlaneField;

        private FJDouble rotationField;
        
        private FJInt xMLEED1Field;
        
        private FJInt xMLEED2Field;
        
        private FJInt xMLEED3Field;
        
        private FJInt autoDimHorField;
        
        private FJInt autoDimVerField;
        
        public FJString Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// FileName is stored as given. The class never opens, checks or resolves it against any
        /// location.
        /// </summary>
        public FJString FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        public FJString Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        public FJVector ExtrusionVector {
            get {
                return this.extrusionVectorField;
            }
            set {
                this.extrusionVectorField = value;
            }
        }
        public FJString LayerName {
            get {
                return this.layerNameField;
            }
            set {
                this.layerNameField = value;
            }
        }
        
        public FJVector InsertionPoint {
            get {
                return this.insertionPointField;
            }
            set {
                this.insertionPointField = value;
            }
        }

        /// <summary>
        /// The symbol keeps the first projection only; a V2 counterpart, as on the window and door
        /// records, has no member here.
        /// </summary>
        public FJVector InsertionPointProjectedOnPlane {
            get {
                return this.insertionPointProjectedOnPlaneField;
            }
            set {
                this.insertionPointProjectedOnPlaneField = value;
            }
        }

        public FJDouble Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        public FJInt XMLEED1 {
            get {
                return this.xMLEED1Field;
            }
            set {
                this.xMLEED1Field = value;
            }
        }
        
        public FJInt XMLEED2 {
            get {
                return this.xMLEED2Field;
            }
            set {
                this.xMLEED2Field = value;
            }
        }
        
        public FJInt XMLEED3 {
            get {
                return this.xMLEED3Field;
            }
            set {
                this.xMLEED3Field = value;
            }
        }
        
        /// <summary>
        /// AutoDimHor and AutoDimVer are plain FJInt values. The class gives them no range and no
        /// default beyond that of the field type.
        /// </summary>
        public FJInt AutoDimHor {
            get {
                return this.autoDimHorField;
            }
            set {
                this.autoDimHorField = value;
            }
        }
        
        /// <summary>
        /// Declared last, so under declaration-order serialization its element closes each symbol
        /// element.
        /// </summary>
        public FJInt AutoDimVer {
            get {
                return this.autoDimVerField;
            }
            set {
                this.autoDimVerField = value;
            }
        }
    }
    
}
