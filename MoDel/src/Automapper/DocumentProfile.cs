/*
 * Registers AutoMapper conversions between the stored Document2 entity, the DocumentModel view
 * model and EncryptedDocument. Going to the model, collections become lists, the data set becomes
 * a dictionary and image guids are computed. Going back, lists become arrays and three private
 * helpers rebuild the notes, flat cars and data set. The maps exist only once the profile's
 * constructor has run, which AutoMapper does when the profile is added to its configuration.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MoDel.DataLayer.Entities;
using MoDel.Extensions;
using MoDel.Shared.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Automapper
{
    public class DocumentProfile : Profile
    {
        public DocumentProfile()
        {
            // Every note from the entity lands in Notes while NotesHistory gets a fresh empty
            // list, so history and notes that ConvertNotes merged on the way back are not split
            // apart again.
            CreateMap<Document2, DocumentModel>()
                .ForMember(d => d.FillingStarted, o => o.MapFrom(s => s.FillingStarted))
                .ForMember(d => d.FillingFinished, o => o.MapFrom(s => s.FillingFinished))
                .ForMember(d => d.FlatCars, o => o.MapFrom(s => s.FlatCars.With(x => x.ToList()) ))
                .ForMember(d => d.Pictures, o => o.MapFrom(s => s.Pictures.With(x => x.ToList()) ))
                .ForMember(d => d.FormControlPictures, o => o.MapFrom(s => s.FormControlPictures.With(x => x.ToList()) ))
                .ForMember(d => d.NestedPictures, o => o.MapFrom(s => s.NestedPictures.With(x => x.ToList()) ))
                .ForMember(d => d.NotesHistory, o => o.MapFrom(s => s.Notes.With(x => new List<NoteFieldValue2>())))
                .ForMember(d => d.Notes, o => o.MapFrom(s => s.Notes.With(x => x.ToList()) ))
                .ForMember(d => d.DataSet, o => o.MapFrom(s => s.DataSet.ToDictionary(d => d.Key, d => d.Value)))
                .ForMember(d => d.ImageGuids, o => o.MapFrom(s => s.GetImageGuids()))
                ;
              
            CreateMap<DocumentModel, Document2>()
                .ForMember(d => d.FillingStarted, o => o.MapFrom(s => DateTimeLocal.FromNullable(s.FillingStarted)))
                .ForMember(d => d.FillingFinished, o => o.MapFrom(s => DateTimeLocal.FromNullable(s.FillingFinished)))
                .ForMember(d => d.Pictures, o => o.MapFrom(s => s.Pictures.With(x => x.ToArray())))
                .ForMember(d => d.FormControlPictures, o => o.MapFrom(s => s.FormControlPictures.With(x => x.ToArray())))
                .ForMember(d => d.NestedPictures, o => o.MapFrom(s => s.NestedPictures.With(x => x.ToArray())))
                .ForMember(d => d.Notes, o => o.MapFrom(s => ConvertNotes(s)))
                .ForMember(d => d.FlatCars, o => o.MapFrom(s => ConvertFlatCars(s)))
                .ForMember(d => d.DataSet, o => o.MapFrom(s => ConvertDataSet(s)))
                ;

            // A self-map, so AutoMapper can copy one model's members onto another model instance.
            CreateMap<DocumentModel, DocumentModel>();
            CreateMap<DocumentModel, EncryptedDocument>();
            // MemberList.Source makes configuration validation check that each EncryptedDocument
            // member is mapped, rather than each DocumentModel member.
            CreateMap<EncryptedDocument, DocumentModel>(MemberList.Source);
        }

        /// <summary>
        /// Puts history before current notes in one array; for example, two history notes and three
        /// notes give five entries, with the history notes first.
        /// </summary>
        private NoteFieldValue2[] ConvertNotes(DocumentModel documentModel)
        {
            List<NoteFieldValue2> list = new List<NoteFieldValue2>();
            ICollection<NoteFieldValue2> history = documentModel.NotesHistory;
            ICollection<NoteFieldValue2> notes = documentModel.Notes;
            if (history.IsNotEmpty())
            {
                list.AddRange(history);
            }

            if (notes.IsNotEmpty())
            {
                list.AddRange(notes);
            }

            return list.ToArray();
        }
        private FlatCarRecord[] ConvertFlatCars(DocumentModel documentModel)
        {
            ICollection<FlatCarRecord> flatCars = documentModel.FlatCars;
            var array = flatCars.ToArray();
            return array;
        }

        /// <summary>
        /// Copies each key and value pair into a new DocumentDataSet2 in the dictionary's
        /// enumeration order; a null dictionary yields a null data set, and an empty one yields an
        /// empty set.
        /// </summary>
        private DocumentDataSet2 ConvertDataSet(DocumentModel documentModel)
        {
            Dictionary<string, FieldValueBase2> dict = documentModel.DataSet;
            DocumentDataSet2 ret = null;
            if (dict != null)
            {
                ret = new DocumentDataSet2();
                foreach (var pair in dict)
                {
                    ret.Add(pair.Key, pair.Value);
                }
            }

            return ret;
        }

    }
}
