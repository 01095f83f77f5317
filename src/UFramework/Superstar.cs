/*
 * Defines a protobuf message that holds one int32 ID and registers its descriptor.
 * SuperstarReflection's static constructor builds the file descriptor from the embedded bytes and
 * ties SUPERSTAR and SUPERSTAR_ARRAY, in that order, to their parsers and property names.
 * SUPERSTAR writes ID as field 1 only when it is nonzero, so a default message takes zero bytes.
 * Reading a stream sets ID on tag 8 and skips every other field; hashing and merging both treat 0
 * as unset.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>Holder for reflection information generated from superstar.proto</summary>
  public static partial class SuperstarReflection {

    /// <summary>File descriptor for superstar.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of the class, so Descriptor and SUPERSTAR.Descriptor are
    /// never read before descriptor is set.
    /// </summary>
    static SuperstarReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg9zdXBlcnN0YXIucHJvdG8SClVGcmFtZXdvcmsiFwoJU1VQRVJTVEFSEgoK",
            "AklEGAEgASgFIjcKD1NVUEVSU1RBUl9BUlJBWRIkCgVpdGVtcxgBIAMoCzIV",
            "LlVGcmFtZXdvcmsuU1VQRVJTVEFSQg2qAgpVRnJhbWV3b3JrYgZwcm90bzM="));
      // The empty array means this file depends on no other descriptor file; the type infos are
      // matched to message types by position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.SUPERSTAR), global::UFramework.SUPERSTAR.Parser, new[]{ "ID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.SUPERSTAR_ARRAY), global::UFramework.SUPERSTAR_ARRAY.Parser, new[]{ "Items" }, null, null, null, null)
          }));
    }

  }

  /// <summary>
  /// Protobuf message with one int32 ID in field 1; its descriptor is the first message type of
  /// the file's reflection data.
  /// </summary>
  public sealed class SUPERSTAR : pb::IMessage<SUPERSTAR> {
    /// <summary>
    /// Each parse starts from a fresh instance made by this factory, so parsed messages share no
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<SUPERSTAR> _parser = new pb::MessageParser<SUPERSTAR>(() => new SUPERSTAR());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SUPERSTAR> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 holds only while SUPERSTAR stays the first entry of the type-info list in
      // SuperstarReflection.
      get { return global::UFramework.SuperstarReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SUPERSTAR() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SUPERSTAR(SUPERSTAR other) : this() {
      // ID is the only field and an int, so this copy is a complete clone.
      iD_ = other.iD_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SUPERSTAR Clone() {
      return new SUPERSTAR(this);
    }

    /// <summary>Field number for the "ID" field.</summary>
    public const int IDFieldNumber = 1;
    private int iD_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ID {
      get { return iD_; }
      set {
        iD_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SUPERSTAR);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SUPERSTAR other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // A message with ID 0 equals a fresh message, because 0 is compared like any other value.
      if (ID != other.ID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // ID 0 leaves the hash at 1, so all default messages hash alike; ID 5 gives 1 ^ 5 = 4.
      if (ID != 0) hash ^= ID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Gives the JSON form of the message, where a zero ID is left out.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 with wire type 0 (varint); a default 0 is not written.
      if (ID != 0) {
        output.WriteRawTag(8);
        // A negative ID is written as a 10-byte varint, so small negative values are the costliest
        // to send.
        output.WriteInt32(ID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ID != 0) {
        // One byte for tag 8 plus the varint length: ID 300 takes 2 bytes, giving 3; any negative
        // ID takes 10, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SUPERSTAR other) {
      if (other == null) {
        return;
      }
      // A zero ID in other cannot overwrite this one, so merging a default message changes
      // nothing.
      if (other.ID != 0) {
        ID = other.ID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag gives 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are read past and dropped, not kept on the message.
            input.SkipLastField();
            break;
          case 8: {
            // If field 1 appears several times, the last value read wins.
            ID = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
