/*
 * A protobuf message holding one repeated field of SUPERSTAR messages, field number 1, through the
 * Google.Protobuf runtime. It provides copying, equality, hashing, size calculation, writing and
 * parsing. Parser supplies fresh instances for decoding, and Descriptor is the second message type
 * listed in SuperstarReflection. Items returns the live RepeatedField, so callers change the list
 * through it and cannot replace it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  public sealed class SUPERSTAR_ARRAY : pb::IMessage<SUPERSTAR_ARRAY> {
    private static readonly pb::MessageParser<SUPERSTAR_ARRAY> _parser = new pb::MessageParser<SUPERSTAR_ARRAY>(() => new SUPERSTAR_ARRAY());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SUPERSTAR_ARRAY> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::UFramework.SuperstarReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SUPERSTAR_ARRAY() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SUPERSTAR_ARRAY(SUPERSTAR_ARRAY other) : this() {
      // Cloning the repeated field gives the copy its own list, so later edits to either message's
      // Items do not show in the other.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SUPERSTAR_ARRAY Clone() {
      return new SUPERSTAR_ARRAY(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 shifted left by three bits plus wire type 2 (length-delimited):
    /// 1*8+2 = 10.
    /// </summary>
    private static readonly pb::FieldCodec<global::UFramework.SUPERSTAR> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::UFramework.SUPERSTAR.Parser);
    private readonly pbc::RepeatedField<global::UFramework.SUPERSTAR> items_ = new pbc::RepeatedField<global::UFramework.SUPERSTAR>();
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::UFramework.SUPERSTAR> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SUPERSTAR_ARRAY);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SUPERSTAR_ARRAY other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the items in order, so the same items in a different order
      // are unequal.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash depends only on the items, matching Equals, so equal messages hash alike.
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each item is written as tag 10 followed by its length and encoded bytes.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SUPERSTAR_ARRAY other) {
      if (other == null) {
        return;
      }
      // Merging appends rather than replaces: merging 3 items into a message holding 2 leaves 5.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Fields with any other tag are skipped and not kept, so re-serializing drops them.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag 10 adds one decoded SUPERSTAR; repeated tags keep appending to Items.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
